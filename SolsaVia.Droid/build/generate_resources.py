#!/usr/bin/env python3
"""Resource build step of SolsaVia.Droid (run by the GenerateAndroidResourceDesigner target before CoreCompile).

What Xamarin.Android's build does with aapt, done here with Debian's aapt:
  1. build a minimal framework resource package ("android", package id 0x01) holding only the
     android:* attributes that the app's resource XML uses (aapt -x), since no android.jar exists here;
  2. compile Resources/ against it with `aapt package -m -J` to get R.java (file names are lowercased
     for aapt, as Xamarin does, and mapped back to their original case);
  3. turn R.java into C#: obj/ResourceGenerated/Resource.Generated.cs, a partial SolsaVia.Droid.Resource
     holding only the constants that the Resource*.Designer.cs files lack. The numeric ids already in the
     Designer files keep their values; a generated value that would equal one of them (or another
     generated value) is moved to the next free number of its type, so one number names one resource.

usage: generate_resources.py <project-dir> <output .cs> [--aapt PATH]
"""
import os
import re
import shutil
import subprocess
import sys
import xml.etree.ElementTree as ET

ANDROID_NS = 'http://schemas.android.com/apk/res/android'

# R.java type -> Xamarin's Resource nested class name
CLASS_NAMES = {
    'anim': 'Animation', 'animator': 'Animator', 'array': 'Array', 'attr': 'Attribute', 'bool': 'Boolean',
    'color': 'Color', 'dimen': 'Dimension', 'drawable': 'Drawable', 'font': 'Font', 'fraction': 'Fraction',
    'id': 'Id', 'integer': 'Integer', 'interpolator': 'Interpolator', 'layout': 'Layout', 'menu': 'Menu',
    'mipmap': 'Mipmap', 'navigation': 'Navigation', 'plurals': 'Plurals', 'raw': 'Raw', 'string': 'String',
    'style': 'Style', 'styleable': 'Styleable', 'transition': 'Transition', 'xml': 'Xml',
}

# android:* attributes whose values are enum/flag names; every other attribute is declared with no
# format (aapt then accepts any value: reference, colour, dimension, string, number, boolean).
ENUM_ATTRS = {
    'layout_width': ('dimension', 'enum', {'fill_parent': -1, 'match_parent': -1, 'wrap_content': -2}),
    'layout_height': ('dimension', 'enum', {'fill_parent': -1, 'match_parent': -1, 'wrap_content': -2}),
    'orientation': (None, 'enum', {'horizontal': 0, 'vertical': 1}),
    'shape': (None, 'enum', {'rectangle': 0, 'oval': 1, 'line': 2, 'ring': 3}),
    'showAsAction': (None, 'flag', {'never': 0, 'ifRoom': 1, 'always': 2, 'withText': 4, 'collapseActionView': 8}),
    'textStyle': (None, 'flag', {'normal': 0, 'bold': 1, 'italic': 2}),
    'visibility': (None, 'enum', {'visible': 0, 'invisible': 1, 'gone': 2}),
    'gravity': ('integer', 'flag', {'top': 0x30, 'bottom': 0x50, 'left': 0x03, 'right': 0x05, 'center_vertical': 0x10,
                                    'center_horizontal': 0x01, 'center': 0x11, 'start': 0x00800003, 'end': 0x00800005}),
    'protectionLevel': (None, 'flag', {'normal': 0, 'dangerous': 1, 'signature': 2}),
}


def fail(msg):
    sys.stderr.write('error RESGEN: ' + msg + '\n')
    sys.exit(1)


def android_attrs(res_dir, manifest):
    """every android:* attribute name used in the app's XML (attributes and style <item name="android:x">)"""
    names = set()
    files = [manifest]
    for d, _, fs in os.walk(res_dir):
        files += [os.path.join(d, f) for f in fs if f.endswith('.xml')]
    for f in files:
        try:
            root = ET.parse(f).getroot()
        except ET.ParseError as e:
            fail(f'{f}: {e}')
        for el in root.iter():
            for a in el.attrib:
                if a.startswith('{' + ANDROID_NS + '}'):
                    names.add(a.split('}', 1)[1])
            if el.tag == 'item' and el.get('name', '').startswith('android:'):
                names.add(el.get('name')[len('android:'):])
    return sorted(names)


def build_framework(work, attrs, aapt):
    """a minimal "android" resource package (id 0x01) declaring the given public attributes"""
    fw = os.path.join(work, 'framework')
    shutil.rmtree(fw, ignore_errors=True)
    os.makedirs(os.path.join(fw, 'res', 'values'))
    with open(os.path.join(fw, 'AndroidManifest.xml'), 'w') as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n'
                f'<manifest xmlns:android="{ANDROID_NS}" package="android" />\n')
    decl, public = [], []
    for i, a in enumerate(attrs):
        if a in ENUM_ATTRS:
            base, kind, values = ENUM_ATTRS[a]
            fmt = f' format="{base}"' if base else ''
            decl.append(f'    <attr name="{a}"{fmt}>\n' + ''.join(
                f'        <{kind} name="{k}" value="{v}" />\n' for k, v in values.items()) + '    </attr>\n')
        else:
            decl.append(f'    <attr name="{a}" />\n')
        public.append(f'    <public type="attr" name="{a}" id="0x0101{i:04x}" />\n')
    with open(os.path.join(fw, 'res', 'values', 'attrs.xml'), 'w') as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<resources>\n' + ''.join(decl) + '</resources>\n')
    with open(os.path.join(fw, 'res', 'values', 'public.xml'), 'w') as f:
        f.write('<?xml version="1.0" encoding="utf-8"?>\n<resources>\n' + ''.join(public) + '</resources>\n')
    apk = os.path.join(fw, 'framework-res.apk')
    run([aapt, 'package', '-f', '-x', '-M', os.path.join(fw, 'AndroidManifest.xml'),
         '-S', os.path.join(fw, 'res'), '-F', apk])
    return apk


def run(cmd):
    p = subprocess.run(cmd, stdout=subprocess.PIPE, stderr=subprocess.STDOUT, text=True)
    if p.returncode != 0:
        fail('aapt failed (' + ' '.join(cmd) + '):\n' + p.stdout)
    return p.stdout


def copy_lowercased(src, dst):
    """aapt accepts only [a-z0-9_.] in file names: copy with lowercased names, remember the originals"""
    shutil.rmtree(dst, ignore_errors=True)
    original = {}   # (resdir type, lowercased stem) -> original stem
    for d, _, fs in os.walk(src):
        rel = os.path.relpath(d, src)
        for f in fs:
            if f.startswith('.'):
                continue
            low = f.lower()
            target_dir = os.path.join(dst, rel.lower())
            os.makedirs(target_dir, exist_ok=True)
            target = os.path.join(target_dir, low)
            if os.path.exists(target):
                fail(f'Resources/{rel}/{f}: another file has the same name when lowercased')
            shutil.copyfile(os.path.join(d, f), target)
            rtype = rel.split(os.sep)[0].split('-')[0]
            stem = os.path.splitext(f)[0]
            if stem.endswith('.9'):
                stem = stem[:-2]
            original[(rtype, stem.lower())] = stem
    return original


def parse_r_java(path):
    """R.java -> [(type, name, value)] (int constants only; styleable arrays become int[])"""
    out = []
    rtype = None
    for line in open(path):
        m = re.match(r'\s*public static final class (\w+)', line)
        if m:
            rtype = m.group(1)
            continue
        m = re.match(r'\s*public static final int (\w+)\s*=\s*(0x[0-9a-fA-F]+|-?\d+);', line)
        if m and rtype:
            out.append((rtype, m.group(1), int(m.group(2), 0)))
            continue
        m = re.match(r'\s*public static final int\[\] (\w+)\s*=\s*\{([^}]*)\};', line, re.S)
        if m and rtype:
            vals = [int(v.strip(), 0) for v in m.group(2).split(',') if v.strip()]
            out.append((rtype, m.group(1), vals))
    return out


def parse_r_java_arrays(path):
    """styleable arrays may span lines: re-read the whole file for them"""
    txt = open(path).read()
    return {m.group(1): [int(v.strip(), 0) for v in m.group(2).split(',') if v.strip()]
            for m in re.finditer(r'public static final int\[\] (\w+)\s*=\s*\{([^}]*)\};', txt)}


def designer_declarations(src_dir):
    """(class -> set(names)), set(values), (class -> is partial) from the Resource*.Designer.cs files"""
    names, values, partial = {}, set(), {}
    for d, _, fs in os.walk(src_dir):
        if '/obj' in d or '/bin' in d:
            continue
        for f in fs:
            if not re.match(r'^Resource.*\.designer\.cs$', f, re.I):
                continue
            cls = None
            for line in open(os.path.join(d, f), encoding='utf-8-sig'):
                m = re.match(r'\s*public\s+(partial\s+)?class\s+(\w+)', line)
                if m and m.group(2) != 'Resource':
                    cls = m.group(2)
                    names.setdefault(cls, set())
                    partial[cls] = partial.get(cls, True) and bool(m.group(1))
                    partial.setdefault(cls + '@files', []).append(os.path.join(d, f))
                    continue
                m = re.match(r'\s*public\s+(?:const|static(?:\s+readonly)?)\s+int(\[\])?\s+(\w+)\s*=\s*(0x[0-9a-fA-F]+|-?\d+)?', line)
                if m and cls:
                    names[cls].add(m.group(2))
                    if m.group(3) and not m.group(1):
                        values.add(int(m.group(3), 0))
    return names, values, partial


def main():
    args = sys.argv[1:]
    aapt = 'aapt'
    if '--aapt' in args:
        i = args.index('--aapt')
        aapt = args[i + 1]
        del args[i:i + 2]
    if len(args) != 2:
        fail(__doc__)
    project, out_cs = os.path.abspath(args[0]), os.path.abspath(args[1])
    if not shutil.which(aapt):
        fail("aapt (Android Asset Packaging Tool) was not found. It compiles Resources/ and emits the "
             "Resource ids; install it with: apt-get install -y aapt")
    res = os.path.join(project, 'Resources')
    manifest = os.path.join(project, 'Properties', 'AndroidManifest.xml')
    if not os.path.isdir(res) or not os.path.isfile(manifest):
        fail(f'{res} and {manifest} are needed')
    work = os.path.join(os.path.dirname(out_cs), 'aapt')
    os.makedirs(work, exist_ok=True)

    framework = build_framework(work, android_attrs(res, manifest), aapt)
    low_res = os.path.join(work, 'res')
    original = copy_lowercased(res, low_res)
    gen = os.path.join(work, 'gen')
    shutil.rmtree(gen, ignore_errors=True)
    os.makedirs(gen)
    run([aapt, 'package', '-f', '-m', '-J', gen, '-M', manifest, '-S', low_res, '-I', framework,
         '--auto-add-overlay'])
    rjava = [os.path.join(d, f) for d, _, fs in os.walk(gen) for f in fs if f == 'R.java']
    if len(rjava) != 1:
        fail('aapt wrote no R.java')
    entries = parse_r_java(rjava[0])
    arrays = parse_r_java_arrays(rjava[0])

    dnames, dvalues, dpartial = designer_declarations(os.path.join(project, 'src'))
    used = set(dvalues)
    new = {}   # class -> [(name, value)]
    file_types = {'layout', 'menu', 'drawable', 'mipmap', 'raw', 'xml', 'font', 'anim', 'animator',
                  'interpolator', 'transition', 'navigation', 'color'}
    # sort so that moving is deterministic: by aapt's value
    ints = sorted([e for e in entries if isinstance(e[2], int)], key=lambda e: (e[2], e[0], e[1]))
    for rtype, name, value in ints:
        cls = CLASS_NAMES.get(rtype, rtype.capitalize())
        if rtype in file_types:
            name = original.get((rtype, name), name)
        if rtype == 'styleable':
            continue   # indices into styleable arrays, handled below
        if name in dnames.get(cls, ()):
            continue
        v = value
        while v in used:
            v += 1
            if (v & 0xFFFF) == 0:
                fail(f'no free id left for {cls}.{name} in type 0x{value >> 16:04x}')
        used.add(v)
        new.setdefault(cls, []).append((name, v, value))

    styleable = []
    for rtype, name, value in entries:
        if rtype == 'styleable' and name not in dnames.get('Styleable', ()):
            styleable.append((name, value if not isinstance(value, list) else arrays.get(name, value)))

    for cls in list(new) + (['Styleable'] if styleable else []):
        if cls in dpartial and not dpartial[cls]:
            fail(f'Resource.{cls} is declared without `partial` in {", ".join(sorted(set(dpartial[cls + "@files"])))}; '
                 f'add `partial` to that declaration so the generated constants can join it')

    lines = ['// <auto-generated>',
             '// Generated by SolsaVia.Droid/build/generate_resources.py from Resources/ (aapt package -m -J).',
             '// Holds only the Resource constants that the Resource*.Designer.cs files lack. Do not edit.',
             '// </auto-generated>',
             '#pragma warning disable 1591',
             '',
             '[assembly: global::Android.Runtime.ResourceDesigner("SolsaVia.Droid.Resource", IsApplication = true)]',
             '',
             'namespace SolsaVia.Droid',
             '{',
             '    public partial class Resource',
             '    {']
    for cls in sorted(new):
        lines.append(f'        public partial class {cls}')
        lines.append('        {')
        for name, v, aapt_value in sorted(new[cls], key=lambda x: x[1]):
            moved = '' if v == aapt_value else f' (aapt gave 0x{aapt_value:08x}, a number the Designer files already use)'
            lines.append(f'            // aapt resource value: 0x{v:08x}{moved}')
            lines.append(f'            public const int {name} = {v};')
        lines.append('        }')
        lines.append('')
    if styleable:
        lines.append('        public partial class Styleable')
        lines.append('        {')
        for name, v in styleable:
            if isinstance(v, list):
                lines.append(f'            public static int[] {name} = new int[] {{ {", ".join(str(x) for x in v)} }};')
            else:
                lines.append(f'            public const int {name} = {v};')
        lines.append('        }')
    if lines[-1] == '':
        lines.pop()
    lines += ['    }', '}', '#pragma warning restore 1591', '']
    text = '\n'.join(lines)
    os.makedirs(os.path.dirname(out_cs), exist_ok=True)
    if not os.path.exists(out_cs) or open(out_cs).read() != text:
        with open(out_cs, 'w') as f:
            f.write(text)
    else:
        os.utime(out_cs)   # up to date for MSBuild's incremental check
    total = sum(len(v) for v in new.values())
    print(f'generate_resources: {total} Resource constants generated into {os.path.relpath(out_cs, project)}')


if __name__ == '__main__':
    main()
