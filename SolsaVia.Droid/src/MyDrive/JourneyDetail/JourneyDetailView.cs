/*
 * An activity that draws a recorded journey as a line on a Google map. OnCreate sets up the
 * toolbar, asks the map fragment for its map and calls the view model's SetUp. OnMapReady stores
 * the map, shows a default view and tells the view model that the map is loaded. Both the
 * map-loaded and the journey-loaded flags are bound to UpdateMapData, which draws only once both
 * are true, so the journey appears whichever of the two finishes first.
 */
using Android.App;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Bellalin.Mobile.Models.MyDrive;
using SolsaVia.Core.ViewModels.MyDrive.JourneyDetail;

using System.Collections.Generic;
using System.Linq;

namespace SolsaVia.Droid.Views.MyDrive.JourneyDetail
{
    [Activity(Theme = "@style/Theme.TealDark",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class JourneyDetailView : BaseSolsaViaView<JourneyDetailViewModel>, IOnMapReadyCallback
    {
        private GoogleMap _googleMap;
        /// <summary>
        /// These set the starting camera position and zoom used before a journey is drawn; the
        /// padding is in pixels around the journey bounds.
        /// </summary>
        private const double MiddleOfUkLat = 52.718333;
        private const double MiddleOfUkLng = -1.617222;
        private const int DefaultZoomLevel = 6;
        private const int JourneyRegionPadding = 64;

        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            _googleMap.MapType = GoogleMap.MapTypeTerrain;
            var middleUkCamUpdate = CameraUpdateFactory.NewLatLngZoom(new LatLng(MiddleOfUkLat, MiddleOfUkLng), DefaultZoomLevel);
            _googleMap.MoveCamera(middleUkCamUpdate);
            // The view model is told only after _googleMap is stored, so a redraw triggered by
            // this call can use the map.
            ViewModel.OnMapLoaded();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.my_drive_journey_detail_view);

            var toolbar = (FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar));

            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = string.Empty;

            // If the fragment is missing or is not a SupportMapFragment, no map is requested and
            // OnMapReady is not called.
            if (SupportFragmentManager.FindFragmentById(Resource.Id.myDriveMapFragment) is SupportMapFragment mapFragment)
            {
                mapFragment.GetMapAsync(this);
            }

            Binder.BindPropertyToAction<JourneyDetailViewModel, bool>()
                .SourceObject(ViewModel)
                .SourcePropertyExpression(vm=>vm.IsMapLoaded)
                .Action(UpdateMapData)
                .Apply();

            Binder.BindPropertyToAction<JourneyDetailViewModel, bool>()
                .SourceObject(ViewModel)
                .SourcePropertyExpression(vm=>vm.IsJourneyLoaded)
                .Action(UpdateMapData)
                .Apply();

            ViewModel.SetUp();
        }

        /// <summary>
        /// The argument is ignored and both flags are read from the view model, so whichever bound
        /// change arrives second does the drawing.
        /// </summary>
        private void UpdateMapData(bool isLoaded)
        {
            if (!ViewModel.IsJourneyLoaded || !ViewModel.IsMapLoaded)
            {
                return;
            }

            // Select is lazy, so the points are converted only once, while the loop below runs.
            IEnumerable<LatLng> coordinates = ViewModel.Points.Select(GetNativeCoordinate);

            var polylineOptions = new PolylineOptions()
                .InvokeWidth(8.0f)
                .InvokeColor((int) Color.Black);

            var boundsBuilder = new LatLngBounds.Builder();
            var hasPoints = false;

            foreach (var coordinate in coordinates)
            {
                polylineOptions.Add(coordinate);
                boundsBuilder.Include(coordinate);
                hasPoints = true;
            }

            // LatLngBounds.Builder.Build throws when no point has been included, so a journey with
            // no points leaves the map at its default view.
            if (!hasPoints)
            {
                return;
            }

            // The camera animates to fit the whole route with 64 pixels of padding on each side.
            var camUpdate = CameraUpdateFactory.NewLatLngBounds(boundsBuilder.Build(), JourneyRegionPadding);
            _googleMap.AddPolyline(polylineOptions);
            _googleMap.AnimateCamera(camUpdate);
        }

        private static LatLng GetNativeCoordinate(Bellalin.Mobile.Models.MyDrive.Point coordinate)
        {
            return new LatLng(coordinate.Latitude, coordinate.Longitude);
        }
    }
}
