/*
 * Maps Java class names in the com/facebook/shimmer package to .NET types. RegisterPackages hands
 * TypeManager one lookup delegate for the package. On its first call, that delegate builds the
 * mapping table, then passes it with the Java name to Lookup, which resolves the mapped type name.
 */
namespace Java.Interop {

	/// <summary>
	/// Register Java types for the <c>com/facebook/shimmer</c> package.
	/// </summary>
	class __TypeRegistrations {

		/// <summary>
		/// Null until the first lookup fills it. Each entry pairs a Java name with a managed name,
		/// separated by a colon.
		/// </summary>
		static string[] package_com_facebook_shimmer_mappings;

		/// <summary>
		/// Register Java types for the <c>com/facebook/shimmer</c> package.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The package and delegate arrays are parallel, so the package at index 0 is served by
			// the delegate at index 0.
			TypeManager.RegisterPackages (
					new[]{"com/facebook/shimmer"},
					new System.Converter<string, System.Type>[]{lookup_com_facebook_shimmer_package});
		}

		static System.Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped Java name yields null without calling GetType.
			if (t == null)
				return null;
			return System.Type.GetType (t);
		}

		static System.Type lookup_com_facebook_shimmer_package (string klass)
		{
			if (package_com_facebook_shimmer_mappings == null) {
				package_com_facebook_shimmer_mappings = new string[]{
					"com/facebook/shimmer/BuildConfig:Facebook.Shimmer.BuildConfig",
					"com/facebook/shimmer/Shimmer:Facebook.Shimmer.Shimmer",
					"com/facebook/shimmer/Shimmer$AlphaHighlightBuilder:Facebook.Shimmer.Shimmer/AlphaHighlightBuilder",
					"com/facebook/shimmer/Shimmer$Builder:Facebook.Shimmer.Shimmer/Builder",
					"com/facebook/shimmer/Shimmer$ColorHighlightBuilder:Facebook.Shimmer.Shimmer/ColorHighlightBuilder",
					"com/facebook/shimmer/ShimmerDrawable:Facebook.Shimmer.ShimmerDrawable",
					"com/facebook/shimmer/ShimmerFrameLayout:Facebook.Shimmer.ShimmerFrameLayout",
				};
			}
			return Lookup (package_com_facebook_shimmer_mappings, klass);
		}
	}
}
