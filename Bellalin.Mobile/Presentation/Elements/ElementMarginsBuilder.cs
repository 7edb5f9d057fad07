namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Second step of the fluent margins: the sides are chosen, the size call returns the margins
    /// with those sides set and the other sides kept.
    /// </summary>
    public struct ElementMarginsBuilder
    {
        private readonly ElementMargins _margins;
        private readonly ElementMarginSides _sides;

        internal ElementMarginsBuilder(ElementMargins margins, ElementMarginSides sides)
        {
            _margins = margins;
            _sides = sides;
        }

        public ElementMargins External() => _margins.With(_sides, ElementMargins.DefaultExternalMargin);

        public ElementMargins MediumExternal() => _margins.With(_sides, ElementMargin.Medium);

        public ElementMargins LargeExternal() => _margins.With(_sides, ElementMargin.Large);

    }
}
