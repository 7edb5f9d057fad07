/*
 * A details adapter that builds the flat, ordered list of (ViewType, payload) rows it renders for
 * a quote. CreateViewList walks the sections in order. It flattens Expander sections into header,
 * item and separator rows and keeps any other section as one expanded row. It then appends the
 * contact-us and footer rows when they exist, so those always come last.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;
using Bellalin.Mobile.Presentation.Droid.Details;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    public class QuoteDetailsAdapter : DetailsAdapter
    {
        public QuoteDetailsAdapter(Context context, DetailsStatusViewModel statusViewModel, DetailsInformationViewModel informationViewModel)
            : base(context, statusViewModel, informationViewModel)
        {
        }

        /// <summary>
        /// Worked example: an Expander section with an Expandable header and two items, then a
        /// plain section, plus a footer, gives six rows: InformationSectionExpandable,
        /// InformationItem, InformationItem, RelativeLineSeperatior, InformationSectionExpanded,
        /// CallToActionFooter.
        /// </summary>
        protected override IList<KeyValuePair<ViewType, object>> CreateViewList(DetailsStatusViewModel statusViewModel,
            DetailsInformationContactUsViewModel contactUsViewModel, IList<DetailsInformationSectionViewModel> sections,
            DetailsInformationCallToActionFooterViewModel footerViewModel)
        {
            var viewList = new List<KeyValuePair<ViewType, object>>();

            foreach(var section in sections)
            {
                // Only Expander sections are split into separate rows. Every other section type
                // goes through the else branch.
                if(section.SectionType == DetailsInformationSectionType.Expander)
                {
                    viewList.AddRange(FlattenInformationSection(section));
                }
                else
                {
                    // The whole section object is the payload, so the row for
                    // InformationSectionExpanded renders the section's header and items itself.
                    viewList.Add(new KeyValuePair<ViewType, object>(ViewType.InformationSectionExpanded, section));
                }
            }

            if (contactUsViewModel != null)
            {
                viewList.Add(new KeyValuePair<ViewType, object>(ViewType.ContactUs, contactUsViewModel));
            }

            if (footerViewModel != null)
            {
                viewList.Add(new KeyValuePair<ViewType, object>(ViewType.CallToActionFooter, footerViewModel));
            }

            return viewList;
        }

        private static IList<KeyValuePair<ViewType, object>> FlattenInformationSection(DetailsInformationSectionViewModel section)
        {
            var viewList = new List<KeyValuePair<ViewType, object>>();
            
            // The header is optional. Without one, the flattened rows start directly with the
            // items.
            if (section.Header != null)
            {
                switch (section.Header.HeaderType)
                {
                    case DetailsInformationSectionHeaderType.Expandable:
                        viewList.Add(new KeyValuePair<ViewType, object>(ViewType.InformationSectionExpandable, section.Header));
                        break;
                    case DetailsInformationSectionHeaderType.ExpandableUsingOneHeader:
                        viewList.Add(new KeyValuePair<ViewType, object>(ViewType.InformationSectionExpandableUsingOneHeader, section.Header));
                        break;
                    // Any other header type becomes a plain heading row. Its payload is only the
                    // Title string, not the header object as in the two expandable cases.
                    default:
                        viewList.Add(new KeyValuePair<ViewType, object>(ViewType.InformationHeading, section.Header.Title));
                        break;
                }
            }

            // Items keep their source order. InformationItems must not be null, because Select
            // would throw.
            viewList.AddRange(section.InformationItems.Select((viewModel) =>
             {
                 return new KeyValuePair<ViewType, object>(ViewType.InformationItem, viewModel);
             }));

            // The payload is a plain true marker. Every flattened section ends with a separator,
            // even one with no header and no items.
            viewList.Add(new KeyValuePair<ViewType, object>(ViewType.RelativeLineSeperatior, true));

            return viewList;
        }

    }
}
