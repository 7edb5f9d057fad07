class X { void F() { int a = "s"; } }
