namespace Bellalin.Mobile.Presentation.Models
{
    /// <summary>
    /// The app's named text styles (typeface, weight and size together) that views apply to
    /// their labels and buttons.
    /// </summary>
    public enum FontStyle
    {
        Normal,
        Bold,
        Italics,
        ContrastTabTitle,
        DetailParagraphEmphasised,
        GeneralContent,
        GeneralContentBold,
        Heading4,
        HeadingLight,
        Help,
        Label,
        LargeLabel,
        MaulBaThree,
        MaulBodyThree,
        MediumBody,
        MediumHeader,
        MonserratBold,
        MonserratSemiBold,
        MyriadProRegular,
        MyriadProSemibold,
        Paragraph,
        RegularBoldUnderline,
        SOLSAVIA_DESCRIPTION_LABEL,
        SOLSAVIA_HEADING_LABEL,
        Subtitle,
        UIPrimaryBlackMedium,
        UIPrimaryBlackSmall,
    }
}
