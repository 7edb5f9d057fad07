/*
 * Static lookups that turn MyDrive score enums into display resources. Mappings pairs each of five
 * SubScoreType values with a localised name and a drawable id, and GetScoreTypeMapping returns
 * that pair. GetScoreStatusColorResource maps a ScoreStatus to a colour resource id. Both throw
 * for values they do not cover instead of returning a default.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using AndroidX.Core.Content;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive;

namespace SolsaVia.Droid.Views.MyDrive
{
    public static class ScoreMappings
    {
        /// <summary>
        /// Immutable pair of a display name and the drawable resource id used as the row icon.
        /// </summary>
        public sealed class ScoreTypeMapping
        {
            public ScoreTypeMapping(string name, int imageResource)
            {
                Name = name;
                ImageResource = imageResource;
            }

            public string Name { get; }
            public int ImageResource { get; }
        }

        /// <summary>
        /// Built once when the class is initialised, so the names are read from
        /// MyDriveDashboardStrings at that moment and are not read again afterwards.
        /// </summary>
        private static readonly IDictionary<SubScoreType, ScoreTypeMapping> Mappings = new Dictionary<SubScoreType, ScoreTypeMapping>
        {
            { SubScoreType.Acceleration, new ScoreTypeMapping(MyDriveDashboardStrings.ScoreTypeAcceleration, Resource.Drawable.ic_subscore_accelerate) },
            { SubScoreType.Braking, new ScoreTypeMapping(MyDriveDashboardStrings.ScoreTypeBraking, Resource.Drawable.ic_subscore_brake) },
            { SubScoreType.Cornering, new ScoreTypeMapping(MyDriveDashboardStrings.ScoreTypeCornering, Resource.Drawable.ic_subscore_corner) },
            { SubScoreType.PhoneDistraction, new ScoreTypeMapping(MyDriveDashboardStrings.ScoreTypePhoneDistraction, Resource.Drawable.ic_subscore_phone) },
            { SubScoreType.Speed, new ScoreTypeMapping(MyDriveDashboardStrings.ScoreTypeSpeed, Resource.Drawable.ic_subscore_speed) }
        };

        /// <summary>
        /// For example, Poor yields Resource.Color.deep_cherry; callers resolve the id against a
        /// context themselves.
        /// </summary>
        public static int GetScoreStatusColorResource(ScoreStatus scoreStatus)
        {
            switch (scoreStatus)
            {
                case ScoreStatus.Good:
                    return Resource.Color.green_positive_text;
                case ScoreStatus.Ok:
                    return Resource.Color.brand_text;
                case ScoreStatus.Poor:
                    return Resource.Color.deep_cherry;
                default:
                    // Any other value, including an undefined value cast from an int, throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static ScoreTypeMapping GetScoreTypeMapping(SubScoreType subScoreType)
        {
            // TryGetValue avoids a KeyNotFoundException and lets the method throw its own message
            // naming the type.
            if (Mappings.TryGetValue(subScoreType, out ScoreTypeMapping scoreTypeMapping))
            {
                return scoreTypeMapping;
            }
            throw new ArgumentException($"$Unsupported score type: {subScoreType}");
        }
    }
}
