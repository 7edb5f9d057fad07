using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// The outer margins of an element, one size per side. Built directly or fluently, for example
    /// ElementMargins.ExternalNone().AndTop().MediumExternal() or ElementMargins.MakeAll().External().
    /// </summary>
    public struct ElementMargins : IEquatable<ElementMargins>
    {
        // The size used by External() when no size is named.
        private const ElementMargin DefaultExternal = ElementMargin.Medium;

        public ElementMargins(ElementMargin all)
            : this(all, all, all, all)
        {
        }

        public ElementMargins(ElementMargin left = ElementMargin.None,
            ElementMargin top = ElementMargin.None,
            ElementMargin right = ElementMargin.None,
            ElementMargin bottom = ElementMargin.None)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public ElementMargin Left { get; }

        public ElementMargin Top { get; }

        public ElementMargin Right { get; }

        public ElementMargin Bottom { get; }

        public static ElementMargins ExternalNone() => new ElementMargins(ElementMargin.None);

        public static ElementMarginsBuilder MakeAll() => new ElementMarginsBuilder(ExternalNone(), ElementMarginSides.All);

        public ElementMarginsBuilder AndTop() => new ElementMarginsBuilder(this, ElementMarginSides.Top);

        public ElementMarginsBuilder AndBottom() => new ElementMarginsBuilder(this, ElementMarginSides.Bottom);

        internal ElementMargins With(ElementMarginSides sides, ElementMargin margin) =>
            new ElementMargins(
                sides.HasFlag(ElementMarginSides.Left) ? margin : Left,
                sides.HasFlag(ElementMarginSides.Top) ? margin : Top,
                sides.HasFlag(ElementMarginSides.Right) ? margin : Right,
                sides.HasFlag(ElementMarginSides.Bottom) ? margin : Bottom);

        internal static ElementMargin DefaultExternalMargin => DefaultExternal;

        public bool Equals(ElementMargins other) =>
            Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;

        public override bool Equals(object obj) => obj is ElementMargins other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);

        public static bool operator ==(ElementMargins left, ElementMargins right) => left.Equals(right);

        public static bool operator !=(ElementMargins left, ElementMargins right) => !left.Equals(right);

        public override string ToString() => $"ElementMargins(left: {Left}, top: {Top}, right: {Right}, bottom: {Bottom})";
    }
}
