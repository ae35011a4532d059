/*
 * Holds the explorer's user preferences as one mutable set of flags, counts, colors, sizes and a
 * tab name. They are grouped into general settings plus network, assembly, profile and section
 * views, and the four views share the same shape of grid, axis, tick, marker, zoom and color
 * settings. The constructor runs Reset, so an instance starts from defaults. LoadFromRegistry then
 * overlays whatever values it finds under the current user's key, and SaveToRegistry writes the
 * settings back. On save, flags become "1"/"0" strings, numbers become text, and colors become
 * ARGB integers.
 */
using System;
using System.Drawing;
using Microsoft.Win32;
using ObreRel.C3D.ProjectExplorer;

namespace ObreRel.C3D.ProjectExplorer
{
    /// <summary>
    /// Marks the class for runtime serialization, which works on the private fields rather than the
    /// properties, so renaming or retyping a field changes what serialized data maps onto.
    /// </summary>
    [Serializable()]
    internal sealed class PreferenceOptions
    {
        /// <summary>
        /// General list display flags. Their registry value names carry a Ui prefix, and their
        /// starting values come from Reset.
        /// </summary>
        private bool showGridLines;
        private bool autoResizeColumns;
        private bool underlineEditableValues;
        private bool violationsInBold;
        /// <summary>
        /// Paging sizes for surface triangles and point group points. Both default to 500 and are
        /// saved as decimal text.
        /// </summary>
        private int surfaceTrianglesPerPage;
        private int pointGroupPointsPerPage;
        /// <summary>
        /// Reset sets this to 0. It is stored as text and parsed back with Convert.ToInt32.
        /// </summary>
        private int incrementReportVersionBy;
        /// <summary>
        /// Highlight colors used outside the four views. Each is persisted as a single ARGB
        /// integer.
        /// </summary>
        private Color warningHighlightColor;
        private Color contextualHighlightColor;
        private Color constraintHighlightColor;
        private Color editableValueHighlightColor;
        /// <summary>
        /// Block filtering flags. Unlike most general flags, their registry value names have no Ui
        /// prefix.
        /// </summary>
        private bool ignoreUnreferencedBlocks;
        private bool ignoreAnonymousBlocks;
        /// <summary>
        /// Integer style codes defaulting to 0. Nothing in this class restricts which values are
        /// valid.
        /// </summary>
        private int networkFilterStyle;
        private int alignmentEntityGroupStyle;
        /// <summary>
        /// Name of the initially selected tab. Reset sets it to "tabGeneral".
        /// </summary>
        private string defaultTabName;
        private bool categoryLabels;
        private bool layoutIsPersistent;
        /// <summary>
        /// Network view settings begin here. The assembly, profile and section groups below follow
        /// the same pattern of scale, grid spacing, visibility flags, sizes and colors.
        /// </summary>
        private double networkViewScaleExaggeration;
        private bool networkViewShowGrid;
        private double networkViewGridSpacingHorizAxis;
        private double networkViewGridSpacingVertAxis;
        private bool networkViewShowAxis;
        private bool networkViewShowOrdinates;
        private bool networkViewShowTicks;
        private float networkViewTickSize;
        private float networkViewMarkerSize;
        private bool networkViewShowText;
        private bool networkViewZoomAffectsHorizAxis;
        private bool networkViewZoomAffectsVertAxis;
        private Color networkViewBackgroundColor;
        private Color networkViewPrimaryPartColor;
        private Color networkViewPrimaryOrdinatesColor;
        private Color networkViewSecondaryPartColor;
        private Color networkViewGridLinesColor;
        private Color networkViewAxisLineColor;
        private Color networkViewHighlightSymbolColor;
        private Color networkViewTickLinesColor;
        private Color networkViewTextColor;

        /// <summary>
        /// Visibility and lock state of the network view. They are saved under UiShowNetworkView
        /// and UiLockNetworkView.
        /// </summary>
        private bool showNetworkView;
        private bool lockNetworkView;
        /// <summary>
        /// Assembly view settings. Unlike the network view, this group has no show or lock flag of
        /// its own.
        /// </summary>
        private double assemblyViewScaleExaggeration;
        private bool assemblyViewShowGrid;
        private double assemblyViewGridSpacingHorizAxis;
        private double assemblyViewGridSpacingVertAxis;
        private bool assemblyViewShowAxis;
        private bool assemblyViewShowOrdinates;
        private bool assemblyViewShowTicks;
        private float assemblyViewTickSize;
        private float assemblyViewMarkerSize;
        private bool assemblyViewShowText;
        private bool assemblyViewZoomAffectsHorizAxis;
        private bool assemblyViewZoomAffectsVertAxis;
        private Color assemblyViewBackgroundColor;
        private Color assemblyViewPrimarySubAssemblyColor;
        private Color assemblyViewPrimaryOrdinatesColor;
        private Color assemblyViewSecondarySubAssemblyColor;
        private Color assemblyViewGridLinesColor;
        private Color assemblyViewAxisLineColor;
        private Color assemblyViewHighlightSymbolColor;
        private Color assemblyViewTickLinesColor;
        private Color assemblyViewTextColor;

        /// <summary>
        /// Profile view settings. Ordinates are split into profile and alignment flags and colors,
        /// so this group has more members than the other views.
        /// </summary>
        private double profileViewScaleExaggeration;
        private bool profileViewShowGrid;
        private double profileViewGridSpacingHorizAxis;
        private double profileViewGridSpacingVertAxis;
        private bool profileViewShowAxis;
        private bool profileViewShowProfileOrdinates;
        private bool profileViewShowAlignmentOrdinates;
        private bool profileViewShowTicks;
        private float profileViewTickSize;
        private float profileViewMarkerSize;
        private bool profileViewShowText;
        private bool profileViewZoomAffectsHorizAxis;
        private bool profileViewZoomAffectsVertAxis;
        private Color profileViewBackgroundColor;
        private Color profileViewPrimaryProfileColor;
        private Color profileViewProfileOrdinatesColor;
        private Color profileViewAlignmentOrdinatesColor;
        private Color profileViewSecondaryProfileColor;
        private Color profileViewGridLinesColor;
        private Color profileViewAxisLineColor;
        private Color profileViewHighlightSymbolColor;
        private Color profileViewTickLinesColor;
        private Color profileViewTextColor;

        /// <summary>
        /// Profile view visibility, saved under UiShowProfileView.
        /// </summary>
        private bool showProfileView;
        /// <summary>
        /// Section view settings, laid out like the network view's.
        /// </summary>
        private double sectionViewScaleExaggeration;
        private bool sectionViewShowGrid;
        private double sectionViewGridSpacingHorizAxis;
        private double sectionViewGridSpacingVertAxis;
        private bool sectionViewShowAxis;
        private bool sectionViewShowOrdinates;
        private bool sectionViewShowText;
        private bool sectionViewShowTicks;
        private float sectionViewTickSize;
        private float sectionViewMarkerSize;
        private bool sectionViewZoomAffectsHorizAxis;
        private bool sectionViewZoomAffectsVertAxis;
        private Color sectionViewBackgroundColor;
        private Color sectionViewPrimarySectionColor;
        private Color sectionViewPrimaryOrdinatesColor;
        private Color sectionViewSecondarySectionColor;
        private Color sectionViewGridLinesColor;
        private Color sectionViewAxisLineColor;
        private Color sectionViewHighlightSymbolColor;
        private Color sectionViewTickLinesColor;
        private Color sectionViewTextColor;
        /// <summary>
        /// Section view visibility, saved under UiShowSectionView.
        /// </summary>
        private bool showSectionView;


        /// <summary>
        /// Saved as the value UiShowGridLines holding "1" or "0" and read back through
        /// RegistryFlags. Reset makes it true.
        /// </summary>
        internal bool ShowGridLines
        {
            get
            {
                return showGridLines;
            }
            set
            {
                showGridLines = value;
            }
        }

        /// <summary>
        /// Stored under UiAutoResizeColumns as "1"/"0" and defaults to true. It is loaded only when
        /// that value exists; otherwise the current setting stays.
        /// </summary>
        internal bool AutoResizeColumns
        {
            get
            {
                return autoResizeColumns;
            }
            set
            {
                autoResizeColumns = value;
            }
        }

        /// <summary>
        /// Stored under UiUnderlineEditableValues. It is the only flag in the general group that
        /// Reset sets to false.
        /// </summary>
        internal bool UnderlineEditableValues
        {
            get
            {
                return underlineEditableValues;
            }
            set
            {
                underlineEditableValues = value;
            }
        }

        /// <summary>
        /// Persisted under UiViolationsInBold as "1"/"0", with a default of true.
        /// </summary>
        internal bool ViolationsInBold
        {
            get
            {
                return violationsInBold;
            }
            set
            {
                violationsInBold = value;
            }
        }
        /// <summary>
        /// Persisted under UiCategoryLabels as "1"/"0", with a default of true.
        /// </summary>
        internal bool CategoryLabels
        {
            get
            {
                return categoryLabels;
            }
            set
            {
                categoryLabels = value;
            }
        }

        /// <summary>
        /// Persisted under UiLayoutIsPersistent as "1"/"0", with a default of true.
        /// </summary>
        internal bool LayoutIsPersistent
        {
            get
            {
                return layoutIsPersistent;
            }
            set
            {
                layoutIsPersistent = value;
            }
        }

        /// <summary>
        /// Written as the ToArgb integer under WarningHighlightColor. The default
        /// Color.FromArgb(205, 50, 50) gets alpha 255, so the stored integer is 0xFFCD3232, which
        /// is -3329486 as a signed Int32. Loading passes it back through Color.FromArgb(int).
        /// </summary>
        internal Color WarningHighlightColor
        {
            get
            {
                return warningHighlightColor;
            }
            set
            {
                warningHighlightColor = value;
            }
        }

        /// <summary>
        /// Defaults to the named color OrangeRed. After a load it is rebuilt from its ARGB integer
        /// and is no longer a named color, so == against Color.OrangeRed is false even though the
        /// ToArgb results are equal.
        /// </summary>
        internal Color ContextualHighlightColor
        {
            get
            {
                return contextualHighlightColor;
            }
            set
            {
                contextualHighlightColor = value;
            }
        }

        /// <summary>
        /// Defaults to the unnamed color (225, 230, 255) with full alpha. It is saved and loaded as
        /// an ARGB integer under ConstraintHighlightColor.
        /// </summary>
        internal Color ConstraintHighlightColor
        {
            get
            {
                return constraintHighlightColor;
            }
            set
            {
                constraintHighlightColor = value;
            }
        }

        /// <summary>
        /// Defaults to DarkViolet and round-trips as an ARGB integer under
        /// EditableValueHighlightColor, like the other highlight colors.
        /// </summary>
        internal Color EditableValueHighlightColor
        {
            get
            {
                return editableValueHighlightColor;
            }
            set
            {
                editableValueHighlightColor = value;
            }
        }

        /// <summary>
        /// Defaults to 500. It is saved as decimal text and parsed with Convert.ToInt32, so
        /// non-numeric text in the registry makes LoadFromRegistry throw. The setter accepts any
        /// int, including zero and negatives.
        /// </summary>
        internal int SurfaceTrianglesPerPage
        {
            get
            {
                return surfaceTrianglesPerPage;
            }
            set
            {
                surfaceTrianglesPerPage = value;
            }
        }

        /// <summary>
        /// Defaults to 500 and is stored as text under PointGroupPointsPerPage. The setter accepts
        /// any int, and no range check happens on load.
        /// </summary>
        internal int PointGroupPointsPerPage
        {
            get
            {
                return pointGroupPointsPerPage;
            }
            set
            {
                pointGroupPointsPerPage = value;
            }
        }

        /// <summary>
        /// Reset sets this to 0. It is stored as text under the same value name and read back with
        /// Convert.ToInt32.
        /// </summary>
        internal int IncrementReportVersionBy
        {
            get
            {
                return incrementReportVersionBy;
            }
            set
            {
                incrementReportVersionBy = value;
            }
        }

        /// <summary>
        /// Stored without the Ui prefix, under IgnoreUnreferencedBlocks, as "1"/"0". The default is
        /// true.
        /// </summary>
        internal bool IgnoreUnreferencedBlocks
        {
            get
            {
                return ignoreUnreferencedBlocks;
            }
            set
            {
                ignoreUnreferencedBlocks = value;
            }
        }

        /// <summary>
        /// Uses the same "1"/"0" encoding and has no Ui prefix in its value name. The default is
        /// true.
        /// </summary>
        internal bool IgnoreAnonymousBlocks
        {
            get
            {
                return ignoreAnonymousBlocks;
            }
            set
            {
                ignoreAnonymousBlocks = value;
            }
        }

        /// <summary>
        /// A plain integer code saved as text under UiAlignmentEntityGroupStyle. Reset sets 0.
        /// </summary>
        internal int AlignmentEntityGroupStyle
        {
            get
            {
                return alignmentEntityGroupStyle;
            }
            set
            {
                alignmentEntityGroupStyle = value;
            }
        }

        /// <summary>
        /// A plain integer code saved as text under UiNetworkFilterStyle. Reset sets 0.
        /// </summary>
        internal int NetworkFilterStyle
        {
            get
            {
                return networkFilterStyle;
            }
            set
            {
                networkFilterStyle = value;
            }
        }

        /// <summary>
        /// Defaults to "tabGeneral". SaveToRegistry calls ToString on it, so it must be non-null
        /// when saving. LoadFromRegistry casts the stored value to string, which requires a
        /// string-typed registry value.
        /// </summary>
        internal string DefaultTabName
        {
            get
            {
                return defaultTabName;
            }
            set
            {
                defaultTabName = value;
            }
        }

        internal double NetworkViewScaleExaggeration
        {
            get
            {
                return networkViewScaleExaggeration;
            }
            set
            {
                networkViewScaleExaggeration = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under NetworkViewShowGrid. The default is true.
        /// </summary>
        internal bool NetworkViewShowGrid
        {
            get
            {
                return networkViewShowGrid;
            }
            set
            {
                networkViewShowGrid = value;
            }
        }

        /// <summary>
        /// Defaults to 50. It is stored as culture-formatted text under the same name as the
        /// property.
        /// </summary>
        internal double NetworkViewGridSpacingHorizAxis
        {
            get
            {
                return networkViewGridSpacingHorizAxis;
            }
            set
            {
                networkViewGridSpacingHorizAxis = value;
            }
        }

        /// <summary>
        /// Defaults to 10, so with the horizontal default of 50 the network grid spacing is five
        /// times wider horizontally than vertically.
        /// </summary>
        internal double NetworkViewGridSpacingVertAxis
        {
            get
            {
                return networkViewGridSpacingVertAxis;
            }
            set
            {
                networkViewGridSpacingVertAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under NetworkViewShowAxis. The default is true.
        /// </summary>
        internal bool NetworkViewShowAxis
        {
            get
            {
                return networkViewShowAxis;
            }
            set
            {
                networkViewShowAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under NetworkViewShowOrdinates. The default is true.
        /// </summary>
        internal bool NetworkViewShowOrdinates
        {
            get
            {
                return networkViewShowOrdinates;
            }
            set
            {
                networkViewShowOrdinates = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under NetworkViewShowTicks. The default is true.
        /// </summary>
        internal bool NetworkViewShowTicks
        {
            get
            {
                return networkViewShowTicks;
            }
            set
            {
                networkViewShowTicks = value;
            }
        }

        /// <summary>
        /// Defaults to 4f. It is saved via float.ToString and restored with float.Parse after a
        /// cast to string, so the registry value must be text in the current culture's number
        /// format.
        /// </summary>
        internal float NetworkViewTickSize
        {
            get
            {
                return networkViewTickSize;
            }
            set
            {
                networkViewTickSize = value;
            }
        }

        /// <summary>
        /// Defaults to 10f, against the assembly view's 6f. It uses the same float text round trip
        /// as the tick size.
        /// </summary>
        internal float NetworkViewMarkerSize
        {
            get
            {
                return networkViewMarkerSize;
            }
            set
            {
                networkViewMarkerSize = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under NetworkViewShowText. The default is true.
        /// </summary>
        internal bool NetworkViewShowText
        {
            get
            {
                return networkViewShowText;
            }
            set
            {
                networkViewShowText = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true.
        /// </summary>
        internal bool NetworkViewZoomAffectsHorizAxis
        {
            get
            {
                return networkViewZoomAffectsHorizAxis;
            }
            set
            {
                networkViewZoomAffectsHorizAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true, matching the
        /// horizontal flag.
        /// </summary>
        internal bool NetworkViewZoomAffectsVertAxis
        {
            get
            {
                return networkViewZoomAffectsVertAxis;
            }
            set
            {
                networkViewZoomAffectsVertAxis = value;
            }
        }

        /// <summary>
        /// Defaults to (75, 75, 75) with full alpha. It is stored as the integer 0xFF4B4B4B, which
        /// is -11842741 as a signed Int32.
        /// </summary>
        internal Color NetworkViewBackgroundColor
        {
            get
            {
                return networkViewBackgroundColor;
            }
            set
            {
                networkViewBackgroundColor = value;
            }
        }

        /// <summary>
        /// Defaults to LawnGreen and is stored as an ARGB integer. After loading it compares equal
        /// to LawnGreen only by ToArgb, not by ==.
        /// </summary>
        internal Color NetworkViewPrimaryPartColor
        {
            get
            {
                return networkViewPrimaryPartColor;
            }
            set
            {
                networkViewPrimaryPartColor = value;
            }
        }

        /// <summary>
        /// Defaults to SlateBlue, stored as an ARGB integer under NetworkViewPrimaryOrdinatesColor.
        /// </summary>
        internal Color NetworkViewPrimaryOrdinatesColor
        {
            get
            {
                return networkViewPrimaryOrdinatesColor;
            }
            set
            {
                networkViewPrimaryOrdinatesColor = value;
            }
        }

        /// <summary>
        /// Defaults to DodgerBlue, whereas the assembly view's secondary color defaults to
        /// LightSteelBlue.
        /// </summary>
        internal Color NetworkViewSecondaryPartColor
        {
            get
            {
                return networkViewSecondaryPartColor;
            }
            set
            {
                networkViewSecondaryPartColor = value;
            }
        }

        /// <summary>
        /// Defaults to (85, 85, 85), which is 10 units per channel above the (75, 75, 75)
        /// background default.
        /// </summary>
        internal Color NetworkViewGridLinesColor
        {
            get
            {
                return networkViewGridLinesColor;
            }
            set
            {
                networkViewGridLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to Red, the same default as the axis colors of the other three views.
        /// </summary>
        internal Color NetworkViewAxisLineColor
        {
            get
            {
                return networkViewAxisLineColor;
            }
            set
            {
                networkViewAxisLineColor = value;
            }
        }

        /// <summary>
        /// Defaults to Yellow, stored as an ARGB integer under NetworkViewHighlightSymbolColor.
        /// </summary>
        internal Color NetworkViewHighlightSymbolColor
        {
            get
            {
                return networkViewHighlightSymbolColor;
            }
            set
            {
                networkViewHighlightSymbolColor = value;
            }
        }

        /// <summary>
        /// Defaults to White, stored as an ARGB integer under NetworkViewTickLinesColor.
        /// </summary>
        internal Color NetworkViewTickLinesColor
        {
            get
            {
                return networkViewTickLinesColor;
            }
            set
            {
                networkViewTickLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to DeepSkyBlue, stored as an ARGB integer under NetworkViewTextColor.
        /// </summary>
        internal Color NetworkViewTextColor
        {
            get
            {
                return networkViewTextColor;
            }
            set
            {
                networkViewTextColor = value;
            }
        }

        /// <summary>
        /// Saved under UiShowNetworkView rather than a NetworkView-prefixed name. The default is
        /// true.
        /// </summary>
        internal bool ShowNetworkView
        {
            get
            {
                return showNetworkView;
            }
            set
            {
                showNetworkView = value;
            }
        }

        /// <summary>
        /// Saved under UiLockNetworkView. Reset sets it to false, and it is the only view-level
        /// flag with a false default.
        /// </summary>
        internal bool LockNetworkView
        {
            get
            {
                return lockNetworkView;
            }
            set
            {
                lockNetworkView = value;
            }
        }

        /// <summary>
        /// Defaults to 2.0, the same as the network view. It is stored as culture-formatted text
        /// like the other doubles.
        /// </summary>
        internal double AssemblyViewScaleExaggeration
        {
            get
            {
                return assemblyViewScaleExaggeration;
            }
            set
            {
                assemblyViewScaleExaggeration = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under AssemblyViewShowGrid. The default is true.
        /// </summary>
        internal bool AssemblyViewShowGrid
        {
            get
            {
                return assemblyViewShowGrid;
            }
            set
            {
                assemblyViewShowGrid = value;
            }
        }

        /// <summary>
        /// Defaults to 5.0, one tenth of the network view's horizontal spacing.
        /// </summary>
        internal double AssemblyViewGridSpacingHorizAxis
        {
            get
            {
                return assemblyViewGridSpacingHorizAxis;
            }
            set
            {
                assemblyViewGridSpacingHorizAxis = value;
            }
        }

        /// <summary>
        /// Defaults to 1.0, so assembly grid cells start five times wider than they are tall.
        /// </summary>
        internal double AssemblyViewGridSpacingVertAxis
        {
            get
            {
                return assemblyViewGridSpacingVertAxis;
            }
            set
            {
                assemblyViewGridSpacingVertAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under AssemblyViewShowAxis. The default is true.
        /// </summary>
        internal bool AssemblyViewShowAxis
        {
            get
            {
                return assemblyViewShowAxis;
            }
            set
            {
                assemblyViewShowAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under AssemblyViewShowOrdinates. The default is true.
        /// </summary>
        internal bool AssemblyViewShowOrdinates
        {
            get
            {
                return assemblyViewShowOrdinates;
            }
            set
            {
                assemblyViewShowOrdinates = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under AssemblyViewShowTicks. The default is true.
        /// </summary>
        internal bool AssemblyViewShowTicks
        {
            get
            {
                return assemblyViewShowTicks;
            }
            set
            {
                assemblyViewShowTicks = value;
            }
        }

        /// <summary>
        /// Defaults to 4f, as in every view. It round-trips as culture-formatted text through
        /// float.Parse.
        /// </summary>
        internal float AssemblyViewTickSize
        {
            get
            {
                return assemblyViewTickSize;
            }
            set
            {
                assemblyViewTickSize = value;
            }
        }

        /// <summary>
        /// Defaults to 6f, the smallest marker default of the four views; the others use 10f.
        /// </summary>
        internal float AssemblyViewMarkerSize
        {
            get
            {
                return assemblyViewMarkerSize;
            }
            set
            {
                assemblyViewMarkerSize = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under AssemblyViewShowText. The default is true.
        /// </summary>
        internal bool AssemblyViewShowText
        {
            get
            {
                return assemblyViewShowText;
            }
            set
            {
                assemblyViewShowText = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true.
        /// </summary>
        internal bool AssemblyViewZoomAffectsHorizAxis
        {
            get
            {
                return assemblyViewZoomAffectsHorizAxis;
            }
            set
            {
                assemblyViewZoomAffectsHorizAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true.
        /// </summary>
        internal bool AssemblyViewZoomAffectsVertAxis
        {
            get
            {
                return assemblyViewZoomAffectsVertAxis;
            }
            set
            {
                assemblyViewZoomAffectsVertAxis = value;
            }
        }

        /// <summary>
        /// Defaults to (75, 75, 75) with full alpha, the same background as the other views.
        /// </summary>
        internal Color AssemblyViewBackgroundColor
        {
            get
            {
                return assemblyViewBackgroundColor;
            }
            set
            {
                assemblyViewBackgroundColor = value;
            }
        }

        /// <summary>
        /// Defaults to LawnGreen, stored as an ARGB integer under
        /// AssemblyViewPrimarySubAssemblyColor.
        /// </summary>
        internal Color AssemblyViewPrimarySubAssemblyColor
        {
            get
            {
                return assemblyViewPrimarySubAssemblyColor;
            }
            set
            {
                assemblyViewPrimarySubAssemblyColor = value;
            }
        }

        /// <summary>
        /// Defaults to SlateBlue, stored as an ARGB integer under
        /// AssemblyViewPrimaryOrdinatesColor.
        /// </summary>
        internal Color AssemblyViewPrimaryOrdinatesColor
        {
            get
            {
                return assemblyViewPrimaryOrdinatesColor;
            }
            set
            {
                assemblyViewPrimaryOrdinatesColor = value;
            }
        }

        /// <summary>
        /// Defaults to LightSteelBlue, stored as an ARGB integer under
        /// AssemblyViewSecondarySubAssemblyColor.
        /// </summary>
        internal Color AssemblyViewSecondarySubAssemblyColor
        {
            get
            {
                return assemblyViewSecondarySubAssemblyColor;
            }
            set
            {
                assemblyViewSecondarySubAssemblyColor = value;
            }
        }

        /// <summary>
        /// Defaults to (85, 85, 85), stored as an ARGB integer under AssemblyViewGridLinesColor.
        /// </summary>
        internal Color AssemblyViewGridLinesColor
        {
            get
            {
                return assemblyViewGridLinesColor;
            }
            set
            {
                assemblyViewGridLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to Red, stored as an ARGB integer under AssemblyViewAxisLineColor.
        /// </summary>
        internal Color AssemblyViewAxisLineColor
        {
            get
            {
                return assemblyViewAxisLineColor;
            }
            set
            {
                assemblyViewAxisLineColor = value;
            }
        }

        /// <summary>
        /// Defaults to Yellow, stored as an ARGB integer under AssemblyViewHighlightSymbolColor.
        /// </summary>
        internal Color AssemblyViewHighlightSymbolColor
        {
            get
            {
                return assemblyViewHighlightSymbolColor;
            }
            set
            {
                assemblyViewHighlightSymbolColor = value;
            }
        }

        /// <summary>
        /// Defaults to White, stored as an ARGB integer under AssemblyViewTickLinesColor.
        /// </summary>
        internal Color AssemblyViewTickLinesColor
        {
            get
            {
                return assemblyViewTickLinesColor;
            }
            set
            {
                assemblyViewTickLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to DeepSkyBlue, stored as an ARGB integer under AssemblyViewTextColor.
        /// </summary>
        internal Color AssemblyViewTextColor
        {
            get
            {
                return assemblyViewTextColor;
            }
            set
            {
                assemblyViewTextColor = value;
            }
        }

        /// <summary>
        /// Defaults to 10.0, the highest of the four views' defaults (network 2.0, assembly 2.0,
        /// section 5.0).
        /// </summary>
        internal double ProfileViewScaleExaggeration
        {
            get
            {
                return profileViewScaleExaggeration;
            }
            set
            {
                profileViewScaleExaggeration = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under ProfileViewShowGrid. The default is true.
        /// </summary>
        internal bool ProfileViewShowGrid
        {
            get
            {
                return profileViewShowGrid;
            }
            set
            {
                profileViewShowGrid = value;
            }
        }

        /// <summary>
        /// Defaults to 50.0, stored as culture-formatted text.
        /// </summary>
        internal double ProfileViewGridSpacingHorizAxis
        {
            get
            {
                return profileViewGridSpacingHorizAxis;
            }
            set
            {
                profileViewGridSpacingHorizAxis = value;
            }
        }

        /// <summary>
        /// Defaults to 5.0, so profile grid cells start ten times wider than they are tall.
        /// </summary>
        internal double ProfileViewGridSpacingVertAxis
        {
            get
            {
                return profileViewGridSpacingVertAxis;
            }
            set
            {
                profileViewGridSpacingVertAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under ProfileViewShowAxis. The default is true.
        /// </summary>
        internal bool ProfileViewShowAxis
        {
            get
            {
                return profileViewShowAxis;
            }
            set
            {
                profileViewShowAxis = value;
            }
        }

        /// <summary>
        /// Toggles profile ordinates independently of alignment ordinates. It is saved under
        /// ProfileViewShowProfileOrdinates with a default of true.
        /// </summary>
        internal bool ProfileViewShowProfileOrdinates
        {
            get
            {
                return profileViewShowProfileOrdinates;
            }
            set
            {
                profileViewShowProfileOrdinates = value;
            }
        }

        /// <summary>
        /// Toggles alignment ordinates, saved under ProfileViewShowAlignmentOrdinates with a
        /// default of true.
        /// </summary>
        internal bool ProfileViewShowAlignmentOrdinates
        {
            get
            {
                return profileViewShowAlignmentOrdinates;
            }
            set
            {
                profileViewShowAlignmentOrdinates = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under ProfileViewShowTicks. The default is true.
        /// </summary>
        internal bool ProfileViewShowTicks
        {
            get
            {
                return profileViewShowTicks;
            }
            set
            {
                profileViewShowTicks = value;
            }
        }

        /// <summary>
        /// Defaults to 4f and round-trips through float text like the other tick sizes.
        /// </summary>
        internal float ProfileViewTickSize
        {
            get
            {
                return profileViewTickSize;
            }
            set
            {
                profileViewTickSize = value;
            }
        }

        /// <summary>
        /// Defaults to 10f and round-trips through float text.
        /// </summary>
        internal float ProfileViewMarkerSize
        {
            get
            {
                return profileViewMarkerSize;
            }
            set
            {
                profileViewMarkerSize = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under ProfileViewShowText. The default is true.
        /// </summary>
        internal bool ProfileViewShowText
        {
            get
            {
                return profileViewShowText;
            }
            set
            {
                profileViewShowText = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true.
        /// </summary>
        internal bool ProfileViewZoomAffectsHorizAxis
        {
            get
            {
                return profileViewZoomAffectsHorizAxis;
            }
            set
            {
                profileViewZoomAffectsHorizAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true.
        /// </summary>
        internal bool ProfileViewZoomAffectsVertAxis
        {
            get
            {
                return profileViewZoomAffectsVertAxis;
            }
            set
            {
                profileViewZoomAffectsVertAxis = value;
            }
        }

        /// <summary>
        /// Defaults to (75, 75, 75), stored as the ARGB integer -11842741.
        /// </summary>
        internal Color ProfileViewBackgroundColor
        {
            get
            {
                return profileViewBackgroundColor;
            }
            set
            {
                profileViewBackgroundColor = value;
            }
        }

        /// <summary>
        /// Defaults to White, unlike the LawnGreen primary colors of the network and assembly
        /// views.
        /// </summary>
        internal Color ProfileViewPrimaryProfileColor
        {
            get
            {
                return profileViewPrimaryProfileColor;
            }
            set
            {
                profileViewPrimaryProfileColor = value;
            }
        }

        /// <summary>
        /// Defaults to SlateBlue and pairs with ProfileViewShowProfileOrdinates.
        /// </summary>
        internal Color ProfileViewProfileOrdinatesColor
        {
            get
            {
                return profileViewProfileOrdinatesColor;
            }
            set
            {
                profileViewProfileOrdinatesColor = value;
            }
        }

        /// <summary>
        /// Defaults to the unnamed color (103, 130, 55) with full alpha. It pairs with
        /// ProfileViewShowAlignmentOrdinates.
        /// </summary>
        internal Color ProfileViewAlignmentOrdinatesColor
        {
            get
            {
                return profileViewAlignmentOrdinatesColor;
            }
            set
            {
                profileViewAlignmentOrdinatesColor = value;
            }
        }

        /// <summary>
        /// Defaults to Gray, stored as an ARGB integer under ProfileViewSecondaryProfileColor.
        /// </summary>
        internal Color ProfileViewSecondaryProfileColor
        {
            get
            {
                return profileViewSecondaryProfileColor;
            }
            set
            {
                profileViewSecondaryProfileColor = value;
            }
        }

        /// <summary>
        /// Defaults to (85, 85, 85), stored as an ARGB integer under ProfileViewGridLinesColor.
        /// </summary>
        internal Color ProfileViewGridLinesColor
        {
            get
            {
                return profileViewGridLinesColor;
            }
            set
            {
                profileViewGridLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to Red, stored as an ARGB integer under ProfileViewAxisLineColor.
        /// </summary>
        internal Color ProfileViewAxisLineColor
        {
            get
            {
                return profileViewAxisLineColor;
            }
            set
            {
                profileViewAxisLineColor = value;
            }
        }

        /// <summary>
        /// Defaults to Yellow, stored as an ARGB integer under ProfileViewHighlightSymbolColor.
        /// </summary>
        internal Color ProfileViewHighlightSymbolColor
        {
            get
            {
                return profileViewHighlightSymbolColor;
            }
            set
            {
                profileViewHighlightSymbolColor = value;
            }
        }

        /// <summary>
        /// Defaults to White, stored as an ARGB integer under ProfileViewTickLinesColor.
        /// </summary>
        internal Color ProfileViewTickLinesColor
        {
            get
            {
                return profileViewTickLinesColor;
            }
            set
            {
                profileViewTickLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to DeepSkyBlue, stored as an ARGB integer under ProfileViewTextColor.
        /// </summary>
        internal Color ProfileViewTextColor
        {
            get
            {
                return profileViewTextColor;
            }
            set
            {
                profileViewTextColor = value;
            }
        }

        /// <summary>
        /// Saved under UiShowProfileView, following the Ui naming of the network view's visibility
        /// flag. The default is true.
        /// </summary>
        internal bool ShowProfileView
        {
            get
            {
                return showProfileView;
            }
            set
            {
                showProfileView = value;
            }
        }

        /// <summary>
        /// Defaults to 5.0, midway between the network view's 2.0 and the profile view's 10.0.
        /// </summary>
        internal double SectionViewScaleExaggeration
        {
            get
            {
                return sectionViewScaleExaggeration;
            }
            set
            {
                sectionViewScaleExaggeration = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under SectionViewShowGrid. The default is true.
        /// </summary>
        internal bool SectionViewShowGrid
        {
            get
            {
                return sectionViewShowGrid;
            }
            set
            {
                sectionViewShowGrid = value;
            }
        }

        /// <summary>
        /// Defaults to 50.0, stored as culture-formatted text.
        /// </summary>
        internal double SectionViewGridSpacingHorizAxis
        {
            get
            {
                return sectionViewGridSpacingHorizAxis;
            }
            set
            {
                sectionViewGridSpacingHorizAxis = value;
            }
        }

        /// <summary>
        /// Defaults to 10.0, matching the network view's vertical spacing.
        /// </summary>
        internal double SectionViewGridSpacingVertAxis
        {
            get
            {
                return sectionViewGridSpacingVertAxis;
            }
            set
            {
                sectionViewGridSpacingVertAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under SectionViewShowAxis. The default is true.
        /// </summary>
        internal bool SectionViewShowAxis
        {
            get
            {
                return sectionViewShowAxis;
            }
            set
            {
                sectionViewShowAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under SectionViewShowOrdinates. The default is true.
        /// </summary>
        internal bool SectionViewShowOrdinates
        {
            get
            {
                return sectionViewShowOrdinates;
            }
            set
            {
                sectionViewShowOrdinates = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under SectionViewShowText. The default is true.
        /// </summary>
        internal bool SectionViewShowText
        {
            get
            {
                return sectionViewShowText;
            }
            set
            {
                sectionViewShowText = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under SectionViewShowTicks. The default is true.
        /// </summary>
        internal bool SectionViewShowTicks
        {
            get
            {
                return sectionViewShowTicks;
            }
            set
            {
                sectionViewShowTicks = value;
            }
        }

        /// <summary>
        /// Defaults to 4f and round-trips as float text.
        /// </summary>
        internal float SectionViewTickSize
        {
            get
            {
                return sectionViewTickSize;
            }
            set
            {
                sectionViewTickSize = value;
            }
        }

        /// <summary>
        /// Defaults to 10f and round-trips as float text.
        /// </summary>
        internal float SectionViewMarkerSize
        {
            get
            {
                return sectionViewMarkerSize;
            }
            set
            {
                sectionViewMarkerSize = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true.
        /// </summary>
        internal bool SectionViewZoomAffectsHorizAxis
        {
            get
            {
                return sectionViewZoomAffectsHorizAxis;
            }
            set
            {
                sectionViewZoomAffectsHorizAxis = value;
            }
        }

        /// <summary>
        /// Saved as "1"/"0" under the same name as the property. The default is true.
        /// </summary>
        internal bool SectionViewZoomAffectsVertAxis
        {
            get
            {
                return sectionViewZoomAffectsVertAxis;
            }
            set
            {
                sectionViewZoomAffectsVertAxis = value;
            }
        }

        /// <summary>
        /// Defaults to (75, 75, 75), stored as an ARGB integer under SectionViewBackgroundColor.
        /// </summary>
        internal Color SectionViewBackgroundColor
        {
            get
            {
                return sectionViewBackgroundColor;
            }
            set
            {
                sectionViewBackgroundColor = value;
            }
        }

        /// <summary>
        /// Defaults to White, matching the profile view's primary color.
        /// </summary>
        internal Color SectionViewPrimarySectionColor
        {
            get
            {
                return sectionViewPrimarySectionColor;
            }
            set
            {
                sectionViewPrimarySectionColor = value;
            }
        }

        /// <summary>
        /// Defaults to SlateBlue, stored as an ARGB integer under SectionViewPrimaryOrdinatesColor.
        /// </summary>
        internal Color SectionViewPrimaryOrdinatesColor
        {
            get
            {
                return sectionViewPrimaryOrdinatesColor;
            }
            set
            {
                sectionViewPrimaryOrdinatesColor = value;
            }
        }

        /// <summary>
        /// Defaults to Gray, stored as an ARGB integer under SectionViewSecondarySectionColor.
        /// </summary>
        internal Color SectionViewSecondarySectionColor
        {
            get
            {
                return sectionViewSecondarySectionColor;
            }
            set
            {
                sectionViewSecondarySectionColor = value;
            }
        }

        /// <summary>
        /// Defaults to (85, 85, 85), stored as an ARGB integer under SectionViewGridLinesColor.
        /// </summary>
        internal Color SectionViewGridLinesColor
        {
            get
            {
                return sectionViewGridLinesColor;
            }
            set
            {
                sectionViewGridLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to Red, stored as an ARGB integer under SectionViewAxisLineColor.
        /// </summary>
        internal Color SectionViewAxisLineColor
        {
            get
            {
                return sectionViewAxisLineColor;
            }
            set
            {
                sectionViewAxisLineColor = value;
            }
        }

        /// <summary>
        /// Defaults to Yellow, stored as an ARGB integer under SectionViewHighlightSymbolColor.
        /// </summary>
        internal Color SectionViewHighlightSymbolColor
        {
            get
            {
                return sectionViewHighlightSymbolColor;
            }
            set
            {
                sectionViewHighlightSymbolColor = value;
            }
        }

        /// <summary>
        /// Defaults to White, stored as an ARGB integer under SectionViewTickLinesColor.
        /// </summary>
        internal Color SectionViewTickLinesColor
        {
            get
            {
                return sectionViewTickLinesColor;
            }
            set
            {
                sectionViewTickLinesColor = value;
            }
        }

        /// <summary>
        /// Defaults to DeepSkyBlue, stored as an ARGB integer under SectionViewTextColor.
        /// </summary>
        internal Color SectionViewTextColor
        {
            get
            {
                return sectionViewTextColor;
            }
            set
            {
                sectionViewTextColor = value;
            }
        }

        /// <summary>
        /// Saved under UiShowSectionView. The default is true.
        /// </summary>
        internal bool ShowSectionView
        {
            get
            {
                return showSectionView;
            }
            set
            {
                showSectionView = value;
            }
        }

        /// <summary>
        /// Running Reset here gives a new instance usable settings before any registry access. A
        /// later LoadFromRegistry only replaces values it finds, so anything missing from the
        /// registry keeps these defaults.
        /// </summary>
        internal PreferenceOptions()
        {
            // construct prototype defaults
            Reset();
        }

        #region Utilities

        /// <summary>
        /// Generates a set of active preferences wherein all are set
        /// to defaults.
        /// </summary>
        internal void Reset()
        {
            // Assignments go through the properties, not the fields. Calling Reset on an instance
            // that was already loaded discards the loaded values until LoadFromRegistry runs
            // again.
            ShowGridLines = true;
            AutoResizeColumns = true;
            UnderlineEditableValues = false;
            ViolationsInBold = true;
            CategoryLabels = true;
            LayoutIsPersistent = true;
            IncrementReportVersionBy = 0;
            IgnoreUnreferencedBlocks = true;
            IgnoreAnonymousBlocks = true;
            NetworkFilterStyle = 0;
            AlignmentEntityGroupStyle = 0;

            // Colors given as three components get full alpha, so their ToArgb values all start
            // with 0xFF.
            WarningHighlightColor = Color.FromArgb(205, 50, 50);
            ContextualHighlightColor = Color.OrangeRed;
            EditableValueHighlightColor = Color.DarkViolet;
            ConstraintHighlightColor = Color.FromArgb(225, 230, 255);
            // Both paging sizes start at 500.
            SurfaceTrianglesPerPage = 500;
            PointGroupPointsPerPage = 500;
            // Gives DefaultTabName a non-null value, which SaveToRegistry relies on when it calls
            // ToString on it.
            DefaultTabName = "tabGeneral";
            // Network view defaults start here. The numeric literals 50 and 10 are converted
            // implicitly to the double grid spacings.
            NetworkViewScaleExaggeration = 2.0;
            NetworkViewShowGrid = true;
            NetworkViewGridSpacingHorizAxis = 50;
            NetworkViewGridSpacingVertAxis = 10;
            NetworkViewShowTicks = true;

            NetworkViewShowText = true;
            NetworkViewZoomAffectsHorizAxis = true;
            NetworkViewZoomAffectsVertAxis = true;
            NetworkViewShowAxis = true;
            NetworkViewShowOrdinates = true;
            NetworkViewTickSize = 4f;
            NetworkViewMarkerSize = 10f;
            NetworkViewBackgroundColor = Color.FromArgb(75, 75, 75);
            NetworkViewPrimaryPartColor = Color.LawnGreen;
            NetworkViewPrimaryOrdinatesColor = Color.SlateBlue;
            NetworkViewSecondaryPartColor = Color.DodgerBlue;
            NetworkViewGridLinesColor = Color.FromArgb(85, 85, 85);
            NetworkViewAxisLineColor = Color.Red;
            NetworkViewHighlightSymbolColor = Color.Yellow;
            NetworkViewTickLinesColor = Color.White;
            NetworkViewTextColor = Color.DeepSkyBlue;
            // Visibility and lock flags for the network view. These are the only view flags saved
            // under Ui-prefixed names.
            ShowNetworkView = true;
            LockNetworkView = false;
            // Assembly view defaults use smaller grid spacings (5.0 by 1.0) and a smaller marker
            // (6f) than the other views.
            AssemblyViewScaleExaggeration = 2.0;
            AssemblyViewShowGrid = true;
            AssemblyViewGridSpacingHorizAxis = 5.0;
            AssemblyViewGridSpacingVertAxis = 1.0;
            AssemblyViewZoomAffectsHorizAxis = true;
            AssemblyViewZoomAffectsVertAxis = true;
            AssemblyViewShowAxis = true;
            AssemblyViewShowOrdinates = true;
            AssemblyViewShowText = true;
            AssemblyViewShowTicks = true;
            AssemblyViewTickSize = 4f;
            AssemblyViewMarkerSize = 6f;
            AssemblyViewBackgroundColor = Color.FromArgb(75, 75, 75);
            AssemblyViewPrimarySubAssemblyColor = Color.LawnGreen;
            AssemblyViewPrimaryOrdinatesColor = Color.SlateBlue;
            AssemblyViewSecondarySubAssemblyColor = Color.LightSteelBlue;
            AssemblyViewGridLinesColor = Color.FromArgb(85, 85, 85);
            AssemblyViewAxisLineColor = Color.Red;
            AssemblyViewHighlightSymbolColor = Color.Yellow;
            AssemblyViewTickLinesColor = Color.White;
            AssemblyViewTextColor = Color.DeepSkyBlue;
            // Profile view defaults start here. The profile view has the largest scale default
            // (10.0) and two ordinate flags and colors.
            ProfileViewScaleExaggeration = 10.0;
            ProfileViewShowGrid = true;
            ProfileViewGridSpacingHorizAxis = 50.0;
            ProfileViewGridSpacingVertAxis = 5.0;
            ProfileViewZoomAffectsHorizAxis = true;
            ProfileViewZoomAffectsVertAxis = true;
            ProfileViewShowAxis = true;
            ProfileViewShowProfileOrdinates = true;
            ProfileViewShowAlignmentOrdinates = true;
            ProfileViewShowText = true;
            ProfileViewShowTicks = true;
            ProfileViewTickSize = 4f;
            ProfileViewMarkerSize = 10f;
            ProfileViewBackgroundColor = Color.FromArgb(75, 75, 75);
            ProfileViewPrimaryProfileColor = Color.White;
            ProfileViewProfileOrdinatesColor = Color.SlateBlue;
            ProfileViewAlignmentOrdinatesColor = Color.FromArgb(103, 130, 55);
            ProfileViewSecondaryProfileColor = Color.Gray;
            ProfileViewGridLinesColor = Color.FromArgb(85, 85, 85);
            ProfileViewAxisLineColor = Color.Red;
            ProfileViewHighlightSymbolColor = Color.Yellow;
            ProfileViewTickLinesColor = Color.White;
            ProfileViewTextColor = Color.DeepSkyBlue;
            ShowProfileView = true;
            // Section view defaults start here. They mirror the profile view's colors, apart from
            // having a single ordinates color.
            SectionViewScaleExaggeration = 5.0;
            SectionViewShowGrid = true;
            SectionViewGridSpacingHorizAxis = 50.0;
            SectionViewGridSpacingVertAxis = 10.0;
            SectionViewZoomAffectsHorizAxis = true;
            SectionViewZoomAffectsVertAxis = true;
            SectionViewShowAxis = true;
            SectionViewShowOrdinates = true;
            SectionViewShowText = true;
            SectionViewShowTicks = true;
            SectionViewTickSize = 4f;
            SectionViewMarkerSize = 10f;
            SectionViewBackgroundColor = Color.FromArgb(75, 75, 75);
            SectionViewPrimarySectionColor = Color.White;
            SectionViewPrimaryOrdinatesColor = Color.SlateBlue;
            SectionViewSecondarySectionColor = Color.Gray;
            SectionViewGridLinesColor = Color.FromArgb(85, 85, 85);
            SectionViewAxisLineColor = Color.Red;
            SectionViewHighlightSymbolColor = Color.Yellow;
            SectionViewTickLinesColor = Color.White;
            SectionViewTextColor = Color.DeepSkyBlue;
            // Last default assigned. The section view's visibility flag starts true like the
            // others.
            ShowSectionView = true;
        }

        #endregion

        #region Load/Save Methods

        /// <summary>
        /// Saves all active preferences to the registry.
        /// </summary>
        internal bool SaveToRegistry(string pfsId)
        {
            bool result = false;

            // CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if it is absent,
            // so saving also works when nothing was stored before. The path is pfsId followed by
            // \Preferences; for example, "A\B" becomes "A\B\Preferences". The using block disposes
            // the key after the writes.
            using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(pfsId + "\\Preferences"))
            {
                // Flags are written as the strings "1" and "0", so these are string values rather
                // than DWORDs. LoadFromRegistry reads them back through RegistryFlags using the
                // same names.
                registryKey.SetValue("UiAutoResizeColumns", (AutoResizeColumns == true ? "1" : "0"));
                registryKey.SetValue("UiShowGridLines", (ShowGridLines == true ? "1" : "0"));
                registryKey.SetValue("UiViolationsInBold", (ViolationsInBold == true ? "1" : "0"));
                registryKey.SetValue("UiCategoryLabels", (CategoryLabels == true ? "1" : "0"));
                registryKey.SetValue("UiLayoutIsPersistent", (LayoutIsPersistent == true ? "1" : "0"));
                registryKey.SetValue("UiUnderlineEditableValues", (UnderlineEditableValues == true ? "1" : "0"));
                // Integer settings are written as decimal text, not as DWORD values. They come
                // back through Convert.ToInt32, which parses the string.
                registryKey.SetValue("PointGroupPointsPerPage", PointGroupPointsPerPage.ToString());
                registryKey.SetValue("SurfaceTrianglesPerPage", SurfaceTrianglesPerPage.ToString());
                registryKey.SetValue("IncrementReportVersionBy", IncrementReportVersionBy.ToString());

                // Colors are written as the Int32 from ToArgb. Passing a boxed int to SetValue
                // stores a DWORD, and GetValue returns it as an int on load.
                registryKey.SetValue("WarningHighlightColor", WarningHighlightColor.ToArgb());
                registryKey.SetValue("ContextualHighlightColor", ContextualHighlightColor.ToArgb());
                registryKey.SetValue("EditableValueHighlightColor", EditableValueHighlightColor.ToArgb());
                registryKey.SetValue("ConstraintHighlightColor", ConstraintHighlightColor.ToArgb());
                registryKey.SetValue("IgnoreUnreferencedBlocks", (IgnoreUnreferencedBlocks == true ? "1" : "0"));
                registryKey.SetValue("IgnoreAnonymousBlocks", (IgnoreAnonymousBlocks == true ? "1" : "0"));
                registryKey.SetValue("UiNetworkFilterStyle", NetworkFilterStyle.ToString());
                registryKey.SetValue("UiAlignmentEntityGroupStyle", AlignmentEntityGroupStyle.ToString());
                // Calling ToString on the string requires DefaultTabName to be non-null at this
                // point.
                registryKey.SetValue("UiDefaultTabName", DefaultTabName.ToString());

                registryKey.SetValue("NetworkViewScaleExaggeration", NetworkViewScaleExaggeration.ToString());
                registryKey.SetValue("NetworkViewShowGrid", (NetworkViewShowGrid == true ? "1" : "0"));
                registryKey.SetValue("NetworkViewGridSpacingHorizAxis", NetworkViewGridSpacingHorizAxis.ToString());
                registryKey.SetValue("NetworkViewGridSpacingVertAxis", NetworkViewGridSpacingVertAxis.ToString());
                registryKey.SetValue("NetworkViewZoomAffectsHorizAxis", (NetworkViewZoomAffectsHorizAxis == true ? "1" : "0"));
                registryKey.SetValue("NetworkViewZoomAffectsVertAxis", (NetworkViewZoomAffectsVertAxis == true ? "1" : "0"));
                registryKey.SetValue("NetworkViewShowAxis", (NetworkViewShowAxis == true ? "1" : "0"));
                registryKey.SetValue("NetworkViewShowOrdinates", (NetworkViewShowOrdinates == true ? "1" : "0"));
                registryKey.SetValue("NetworkViewShowTicks", (NetworkViewShowTicks == true ? "1" : "0"));
                registryKey.SetValue("NetworkViewShowText", (NetworkViewShowText == true ? "1" : "0"));
                registryKey.SetValue("NetworkViewTickSize", NetworkViewTickSize.ToString());
                registryKey.SetValue("NetworkViewMarkerSize", NetworkViewMarkerSize.ToString());
                registryKey.SetValue("NetworkViewBackgroundColor", NetworkViewBackgroundColor.ToArgb());
                registryKey.SetValue("NetworkViewPrimaryPartColor", NetworkViewPrimaryPartColor.ToArgb());
                registryKey.SetValue("NetworkViewPrimaryOrdinatesColor", NetworkViewPrimaryOrdinatesColor.ToArgb());
                registryKey.SetValue("NetworkViewSecondaryPartColor", NetworkViewSecondaryPartColor.ToArgb());
                registryKey.SetValue("NetworkViewGridLinesColor", NetworkViewGridLinesColor.ToArgb());
                registryKey.SetValue("NetworkViewAxisLineColor", NetworkViewAxisLineColor.ToArgb());
                registryKey.SetValue("NetworkViewHighlightSymbolColor", NetworkViewHighlightSymbolColor.ToArgb());
                registryKey.SetValue("NetworkViewTickLinesColor", NetworkViewTickLinesColor.ToArgb());
                registryKey.SetValue("NetworkViewTextColor", NetworkViewTextColor.ToArgb());
                // The network view's visibility and lock flags use Ui-prefixed value names, unlike
                // the other network settings.
                registryKey.SetValue("UiShowNetworkView", (ShowNetworkView == true ? "1" : "0"));
                registryKey.SetValue("UiLockNetworkView", (LockNetworkView == true ? "1" : "0"));
                // Assembly view values start here and use the same three encodings: flag strings,
                // culture number text and ARGB integers.
                registryKey.SetValue("AssemblyViewScaleExaggeration", AssemblyViewScaleExaggeration.ToString());
                registryKey.SetValue("AssemblyViewShowGrid", (AssemblyViewShowGrid == true ? "1" : "0"));
                registryKey.SetValue("AssemblyViewGridSpacingHorizAxis", AssemblyViewGridSpacingHorizAxis.ToString());
                registryKey.SetValue("AssemblyViewGridSpacingVertAxis", AssemblyViewGridSpacingVertAxis.ToString());
                registryKey.SetValue("AssemblyViewZoomAffectsHorizAxis", (AssemblyViewZoomAffectsHorizAxis == true ? "1" : "0"));
                registryKey.SetValue("AssemblyViewZoomAffectsVertAxis", (AssemblyViewZoomAffectsVertAxis == true ? "1" : "0"));
                registryKey.SetValue("AssemblyViewShowAxis", (AssemblyViewShowAxis == true ? "1" : "0"));
                registryKey.SetValue("AssemblyViewShowOrdinates", (AssemblyViewShowOrdinates == true ? "1" : "0"));
                registryKey.SetValue("AssemblyViewShowTicks", (AssemblyViewShowTicks == true ? "1" : "0"));
                registryKey.SetValue("AssemblyViewShowText", (AssemblyViewShowText == true ? "1" : "0"));
                registryKey.SetValue("AssemblyViewTickSize", AssemblyViewTickSize.ToString());
                registryKey.SetValue("AssemblyViewMarkerSize", AssemblyViewMarkerSize.ToString());
                registryKey.SetValue("AssemblyViewBackgroundColor", AssemblyViewBackgroundColor.ToArgb());
                registryKey.SetValue("AssemblyViewPrimarySubAssemblyColor", AssemblyViewPrimarySubAssemblyColor.ToArgb());
                registryKey.SetValue("AssemblyViewPrimaryOrdinatesColor", AssemblyViewPrimaryOrdinatesColor.ToArgb());
                registryKey.SetValue("AssemblyViewSecondarySubAssemblyColor", AssemblyViewSecondarySubAssemblyColor.ToArgb());
                registryKey.SetValue("AssemblyViewGridLinesColor", AssemblyViewGridLinesColor.ToArgb());
                registryKey.SetValue("AssemblyViewAxisLineColor", AssemblyViewAxisLineColor.ToArgb());
                registryKey.SetValue("AssemblyViewHighlightSymbolColor", AssemblyViewHighlightSymbolColor.ToArgb());
                registryKey.SetValue("AssemblyViewTickLinesColor", AssemblyViewTickLinesColor.ToArgb());
                registryKey.SetValue("AssemblyViewTextColor", AssemblyViewTextColor.ToArgb());
                // Profile view values start here, including both ordinate flags and both ordinate
                // colors.
                registryKey.SetValue("ProfileViewScaleExaggeration", ProfileViewScaleExaggeration.ToString());
                registryKey.SetValue("ProfileViewShowGrid", (ProfileViewShowGrid == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewGridSpacingHorizAxis", ProfileViewGridSpacingHorizAxis.ToString());
                registryKey.SetValue("ProfileViewGridSpacingVertAxis", ProfileViewGridSpacingVertAxis.ToString());
                registryKey.SetValue("ProfileViewZoomAffectsHorizAxis", (ProfileViewZoomAffectsHorizAxis == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewZoomAffectsVertAxis", (ProfileViewZoomAffectsVertAxis == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewShowAxis", (ProfileViewShowAxis == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewShowProfileOrdinates", (ProfileViewShowProfileOrdinates == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewShowAlignmentOrdinates", (ProfileViewShowAlignmentOrdinates == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewShowTicks", (ProfileViewShowTicks == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewShowText", (ProfileViewShowText == true ? "1" : "0"));
                registryKey.SetValue("ProfileViewTickSize", ProfileViewTickSize.ToString());
                registryKey.SetValue("ProfileViewMarkerSize", ProfileViewMarkerSize.ToString());
                registryKey.SetValue("ProfileViewBackgroundColor", ProfileViewBackgroundColor.ToArgb());
                registryKey.SetValue("ProfileViewPrimaryProfileColor", ProfileViewPrimaryProfileColor.ToArgb());
                registryKey.SetValue("ProfileViewProfileOrdinatesColor", ProfileViewProfileOrdinatesColor.ToArgb());
                registryKey.SetValue("ProfileViewAlignmentOrdinatesColor", ProfileViewAlignmentOrdinatesColor.ToArgb());
                registryKey.SetValue("ProfileViewSecondaryProfileColor", ProfileViewSecondaryProfileColor.ToArgb());
                registryKey.SetValue("ProfileViewGridLinesColor", ProfileViewGridLinesColor.ToArgb());
                registryKey.SetValue("ProfileViewAxisLineColor", ProfileViewAxisLineColor.ToArgb());
                registryKey.SetValue("ProfileViewHighlightSymbolColor", ProfileViewHighlightSymbolColor.ToArgb());
                registryKey.SetValue("ProfileViewTickLinesColor", ProfileViewTickLinesColor.ToArgb());
                registryKey.SetValue("ProfileViewTextColor", ProfileViewTextColor.ToArgb());
                registryKey.SetValue("UiShowProfileView", (ShowProfileView == true ? "1" : "0"));
                // Section view values start here. Each SetValue overwrites any existing value of
                // that name, and nothing here removes values from the key.
                registryKey.SetValue("SectionViewScaleExaggeration", SectionViewScaleExaggeration.ToString());
                registryKey.SetValue("SectionViewShowGrid", (SectionViewShowGrid == true ? "1" : "0"));
                registryKey.SetValue("SectionViewGridSpacingHorizAxis", SectionViewGridSpacingHorizAxis.ToString());
                registryKey.SetValue("SectionViewGridSpacingVertAxis", SectionViewGridSpacingVertAxis.ToString());
                registryKey.SetValue("SectionViewZoomAffectsHorizAxis", (SectionViewZoomAffectsHorizAxis == true ? "1" : "0"));
                registryKey.SetValue("SectionViewZoomAffectsVertAxis", (SectionViewZoomAffectsVertAxis == true ? "1" : "0"));
                registryKey.SetValue("SectionViewShowAxis", (SectionViewShowAxis == true ? "1" : "0"));
                registryKey.SetValue("SectionViewShowOrdinates", (SectionViewShowOrdinates == true ? "1" : "0"));
                registryKey.SetValue("SectionViewShowText", (SectionViewShowText == true ? "1" : "0"));
                registryKey.SetValue("SectionViewShowTicks", (SectionViewShowTicks == true ? "1" : "0"));
                registryKey.SetValue("SectionViewTickSize", SectionViewTickSize.ToString());
                registryKey.SetValue("SectionViewMarkerSize", SectionViewMarkerSize.ToString());
                registryKey.SetValue("SectionViewBackgroundColor", SectionViewBackgroundColor.ToArgb());
                registryKey.SetValue("SectionViewPrimarySectionColor", SectionViewPrimarySectionColor.ToArgb());
                registryKey.SetValue("SectionViewPrimaryOrdinatesColor", SectionViewPrimaryOrdinatesColor.ToArgb());
                registryKey.SetValue("SectionViewSecondarySectionColor", SectionViewSecondarySectionColor.ToArgb());
                registryKey.SetValue("SectionViewGridLinesColor", SectionViewGridLinesColor.ToArgb());
                registryKey.SetValue("SectionViewAxisLineColor", SectionViewAxisLineColor.ToArgb());
                registryKey.SetValue("SectionViewHighlightSymbolColor", SectionViewHighlightSymbolColor.ToArgb());
                registryKey.SetValue("SectionViewTickLinesColor", SectionViewTickLinesColor.ToArgb());
                registryKey.SetValue("SectionViewTextColor", SectionViewTextColor.ToArgb());
                registryKey.SetValue("UiShowSectionView", (ShowSectionView == true ? "1" : "0"));
            }

            return result;
        }

        /// <summary>
        /// Loads all active preferences from the registry.
        /// </summary>
        internal bool LoadFromRegistry(string pfsId)
        {
            bool result = false;

            // OpenSubKey opens the key read-only and returns null when it does not exist, so a
            // user who has never saved keeps the defaults and no key is created.
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(pfsId + "\\Preferences"))
            {
                if (registryKey != null)
                {
                    // Every read follows one pattern: only when the named value exists is it
                    // converted and assigned. A key holding just some values still loads, and
                    // absent ones keep their current setting. Each value is fetched twice, once
                    // for the check and once for the conversion.
                    if (registryKey.GetValue("UiAutoResizeColumns") != null)
                        AutoResizeColumns = RegistryFlags.IsRegistryFlagSet("UiAutoResizeColumns", registryKey);
                    if (registryKey.GetValue("UiShowGridLines") != null)
                        ShowGridLines = RegistryFlags.IsRegistryFlagSet("UiShowGridLines", registryKey);
                    if (registryKey.GetValue("UiViolationsInBold") != null)
                        ViolationsInBold = RegistryFlags.IsRegistryFlagSet("UiViolationsInBold", registryKey);
                    if (registryKey.GetValue("UiCategoryLabels") != null)
                        CategoryLabels = RegistryFlags.IsRegistryFlagSet("UiCategoryLabels", registryKey);
                    if (registryKey.GetValue("UiLayoutIsPersistent") != null)
                        LayoutIsPersistent = RegistryFlags.IsRegistryFlagSet("UiLayoutIsPersistent", registryKey);
                    if (registryKey.GetValue("UiUnderlineEditableValues") != null)
                        UnderlineEditableValues = RegistryFlags.IsRegistryFlagSet("UiUnderlineEditableValues", registryKey);
                    // A conversion that throws, such as non-numeric text here, propagates out of
                    // the method. Settings assigned before it keep their new values, and the later
                    // ones keep their old values.
                    if (registryKey.GetValue("PointGroupPointsPerPage") != null)
                        PointGroupPointsPerPage = Convert.ToInt32(registryKey.GetValue("PointGroupPointsPerPage"));
                    if (registryKey.GetValue("IncrementReportVersionBy") != null)
                        IncrementReportVersionBy = Convert.ToInt32(registryKey.GetValue("IncrementReportVersionBy"));
                    if (registryKey.GetValue("SurfaceTrianglesPerPage") != null)
                        SurfaceTrianglesPerPage = Convert.ToInt32(registryKey.GetValue("SurfaceTrianglesPerPage"));

                    // Convert.ToInt32 passes the stored DWORD int through unchanged.
                    // Color.FromArgb(int) then unpacks alpha, red, green and blue; for example,
                    // -11842741 gives back (255, 75, 75, 75).
                    if (registryKey.GetValue("WarningHighlightColor") != null)
                        WarningHighlightColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("WarningHighlightColor")));
                    if (registryKey.GetValue("ContextualHighlightColor") != null)
                        ContextualHighlightColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ContextualHighlightColor")));
                    if (registryKey.GetValue("EditableValueHighlightColor") != null)
                        EditableValueHighlightColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("EditableValueHighlightColor")));
                    if (registryKey.GetValue("ConstraintHighlightColor") != null)
                        ConstraintHighlightColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ConstraintHighlightColor")));
                    if (registryKey.GetValue("IgnoreUnreferencedBlocks") != null)
                        IgnoreUnreferencedBlocks = RegistryFlags.IsRegistryFlagSet("IgnoreUnreferencedBlocks", registryKey);
                    if (registryKey.GetValue("IgnoreAnonymousBlocks") != null)
                        IgnoreAnonymousBlocks = RegistryFlags.IsRegistryFlagSet("IgnoreAnonymousBlocks", registryKey);
                    if (registryKey.GetValue("UiNetworkFilterStyle") != null)
                        NetworkFilterStyle = Convert.ToInt32(registryKey.GetValue("UiNetworkFilterStyle"));
                    if (registryKey.GetValue("UiAlignmentEntityGroupStyle") != null)
                        AlignmentEntityGroupStyle = Convert.ToInt32(registryKey.GetValue("UiAlignmentEntityGroupStyle"));
                    // The cast requires a string-typed registry value. A value of another type
                    // here makes the cast throw InvalidCastException.
                    if (registryKey.GetValue("UiDefaultTabName") != null)
                        DefaultTabName = (string)registryKey.GetValue("UiDefaultTabName");

                    // Reads follow a different order from the writes in SaveToRegistry. This has
                    // no effect because each value is looked up independently by name.
                    if (registryKey.GetValue("NetworkViewScaleExaggeration") != null)
                        NetworkViewScaleExaggeration = Convert.ToDouble(registryKey.GetValue("NetworkViewScaleExaggeration"));
                    if (registryKey.GetValue("NetworkViewGridSpacingHorizAxis") != null)
                        NetworkViewGridSpacingHorizAxis = Convert.ToDouble(registryKey.GetValue("NetworkViewGridSpacingHorizAxis"));
                    if (registryKey.GetValue("NetworkViewGridSpacingVertAxis") != null)
                        NetworkViewGridSpacingVertAxis = Convert.ToDouble(registryKey.GetValue("NetworkViewGridSpacingVertAxis"));
                    if (registryKey.GetValue("NetworkViewZoomAffectsHorizAxis") != null)
                        NetworkViewZoomAffectsHorizAxis = RegistryFlags.IsRegistryFlagSet("NetworkViewZoomAffectsHorizAxis", registryKey);
                    if (registryKey.GetValue("NetworkViewZoomAffectsVertAxis") != null)
                        NetworkViewZoomAffectsVertAxis = RegistryFlags.IsRegistryFlagSet("NetworkViewZoomAffectsVertAxis", registryKey);
                    if (registryKey.GetValue("NetworkViewShowGrid") != null)
                        NetworkViewShowGrid = RegistryFlags.IsRegistryFlagSet("NetworkViewShowGrid", registryKey);
                    if (registryKey.GetValue("NetworkViewShowAxis") != null)
                        NetworkViewShowAxis = RegistryFlags.IsRegistryFlagSet("NetworkViewShowAxis", registryKey);
                    if (registryKey.GetValue("NetworkViewShowOrdinates") != null)
                        NetworkViewShowOrdinates = RegistryFlags.IsRegistryFlagSet("NetworkViewShowOrdinates", registryKey);
                    if (registryKey.GetValue("NetworkViewShowTicks") != null)
                        NetworkViewShowTicks = RegistryFlags.IsRegistryFlagSet("NetworkViewShowTicks", registryKey);
                    if (registryKey.GetValue("NetworkViewShowText") != null)
                        NetworkViewShowText = RegistryFlags.IsRegistryFlagSet("NetworkViewShowText", registryKey);
                    // Because of the cast to string before float.Parse, a value stored as a number
                    // rather than as text throws InvalidCastException instead of being converted.
                    if (registryKey.GetValue("NetworkViewTickSize") != null)
                        NetworkViewTickSize = float.Parse((string)registryKey.GetValue("NetworkViewTickSize"));
                    if (registryKey.GetValue("NetworkViewMarkerSize") != null)
                        NetworkViewMarkerSize = float.Parse((string)registryKey.GetValue("NetworkViewMarkerSize"));
                    if (registryKey.GetValue("NetworkViewBackgroundColor") != null)
                        NetworkViewBackgroundColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewBackgroundColor")));
                    if (registryKey.GetValue("NetworkViewPrimaryPartColor") != null)
                        NetworkViewPrimaryPartColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewPrimaryPartColor")));
                    if (registryKey.GetValue("NetworkViewPrimaryOrdinatesColor") != null)
                        NetworkViewPrimaryOrdinatesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewPrimaryOrdinatesColor")));
                    if (registryKey.GetValue("NetworkViewSecondaryPartColor") != null)
                        NetworkViewSecondaryPartColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewSecondaryPartColor")));
                    if (registryKey.GetValue("NetworkViewGridLinesColor") != null)
                        NetworkViewGridLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewGridLinesColor")));
                    if (registryKey.GetValue("NetworkViewAxisLineColor") != null)
                        NetworkViewAxisLineColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewAxisLineColor")));
                    if (registryKey.GetValue("NetworkViewHighlightSymbolColor") != null)
                        NetworkViewHighlightSymbolColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewHighlightSymbolColor")));
                    if (registryKey.GetValue("NetworkViewTickLinesColor") != null)
                        NetworkViewTickLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewTickLinesColor")));
                    if (registryKey.GetValue("NetworkViewTextColor") != null)
                        NetworkViewTextColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("NetworkViewTextColor")));
                    // The network view's visibility and lock flags are read under the same
                    // Ui-prefixed names that SaveToRegistry writes.
                    if (registryKey.GetValue("UiShowNetworkView") != null)
                        ShowNetworkView = RegistryFlags.IsRegistryFlagSet("UiShowNetworkView", registryKey);
                    if (registryKey.GetValue("UiLockNetworkView") != null)
                        LockNetworkView = RegistryFlags.IsRegistryFlagSet("UiLockNetworkView", registryKey);
                    // Assembly view values start here. A missing value leaves its assembly setting
                    // as it was.
                    if (registryKey.GetValue("AssemblyViewScaleExaggeration") != null)
                        AssemblyViewScaleExaggeration = Convert.ToDouble(registryKey.GetValue("AssemblyViewScaleExaggeration"));
                    if (registryKey.GetValue("AssemblyViewGridSpacingHorizAxis") != null)
                        AssemblyViewGridSpacingHorizAxis = Convert.ToDouble(registryKey.GetValue("AssemblyViewGridSpacingHorizAxis"));
                    if (registryKey.GetValue("AssemblyViewGridSpacingVertAxis") != null)
                        AssemblyViewGridSpacingVertAxis = Convert.ToDouble(registryKey.GetValue("AssemblyViewGridSpacingVertAxis"));
                    if (registryKey.GetValue("AssemblyViewZoomAffectsHorizAxis") != null)
                        AssemblyViewZoomAffectsHorizAxis = RegistryFlags.IsRegistryFlagSet("AssemblyViewZoomAffectsHorizAxis", registryKey);
                    if (registryKey.GetValue("AssemblyViewZoomAffectsVertAxis") != null)
                        AssemblyViewZoomAffectsVertAxis = RegistryFlags.IsRegistryFlagSet("AssemblyViewZoomAffectsVertAxis", registryKey);
                    if (registryKey.GetValue("AssemblyViewShowGrid") != null)
                        AssemblyViewShowGrid = RegistryFlags.IsRegistryFlagSet("AssemblyViewShowGrid", registryKey);
                    if (registryKey.GetValue("AssemblyViewShowAxis") != null)
                        AssemblyViewShowAxis = RegistryFlags.IsRegistryFlagSet("AssemblyViewShowAxis", registryKey);
                    if (registryKey.GetValue("AssemblyViewShowOrdinates") != null)
                        AssemblyViewShowOrdinates = RegistryFlags.IsRegistryFlagSet("AssemblyViewShowOrdinates", registryKey);
                    if (registryKey.GetValue("AssemblyViewShowTicks") != null)
                        AssemblyViewShowTicks = RegistryFlags.IsRegistryFlagSet("AssemblyViewShowTicks", registryKey);
                    if (registryKey.GetValue("AssemblyViewShowText") != null)
                        AssemblyViewShowText = RegistryFlags.IsRegistryFlagSet("AssemblyViewShowText", registryKey);
                    if (registryKey.GetValue("AssemblyViewTickSize") != null)
                        AssemblyViewTickSize = float.Parse((string)registryKey.GetValue("AssemblyViewTickSize"));
                    if (registryKey.GetValue("AssemblyViewMarkerSize") != null)
                        AssemblyViewMarkerSize = float.Parse((string)registryKey.GetValue("AssemblyViewMarkerSize"));
                    if (registryKey.GetValue("AssemblyViewBackgroundColor") != null)
                        AssemblyViewBackgroundColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewBackgroundColor")));
                    if (registryKey.GetValue("AssemblyViewPrimarySubAssemblyColor") != null)
                        AssemblyViewPrimarySubAssemblyColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewPrimarySubAssemblyColor")));
                    if (registryKey.GetValue("AssemblyViewPrimaryOrdinatesColor") != null)
                        AssemblyViewPrimaryOrdinatesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewPrimaryOrdinatesColor")));
                    if (registryKey.GetValue("AssemblyViewSecondarySubAssemblyColor") != null)
                        AssemblyViewSecondarySubAssemblyColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewSecondarySubAssemblyColor")));
                    if (registryKey.GetValue("AssemblyViewGridLinesColor") != null)
                        AssemblyViewGridLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewGridLinesColor")));
                    if (registryKey.GetValue("AssemblyViewAxisLineColor") != null)
                        AssemblyViewAxisLineColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewAxisLineColor")));
                    if (registryKey.GetValue("AssemblyViewHighlightSymbolColor") != null)
                        AssemblyViewHighlightSymbolColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewHighlightSymbolColor")));
                    if (registryKey.GetValue("AssemblyViewTickLinesColor") != null)
                        AssemblyViewTickLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewTickLinesColor")));
                    if (registryKey.GetValue("AssemblyViewTextColor") != null)
                        AssemblyViewTextColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("AssemblyViewTextColor")));
                    // Profile view values start here, including the separate profile and alignment
                    // ordinate flags.
                    if (registryKey.GetValue("ProfileViewScaleExaggeration") != null)
                        ProfileViewScaleExaggeration = Convert.ToDouble(registryKey.GetValue("ProfileViewScaleExaggeration"));
                    if (registryKey.GetValue("ProfileViewGridSpacingHorizAxis") != null)
                        ProfileViewGridSpacingHorizAxis = Convert.ToDouble(registryKey.GetValue("ProfileViewGridSpacingHorizAxis"));
                    if (registryKey.GetValue("ProfileViewGridSpacingVertAxis") != null)
                        ProfileViewGridSpacingVertAxis = Convert.ToDouble(registryKey.GetValue("ProfileViewGridSpacingVertAxis"));
                    if (registryKey.GetValue("ProfileViewZoomAffectsHorizAxis") != null)
                        ProfileViewZoomAffectsHorizAxis = RegistryFlags.IsRegistryFlagSet("ProfileViewZoomAffectsHorizAxis", registryKey);
                    if (registryKey.GetValue("ProfileViewZoomAffectsVertAxis") != null)
                        ProfileViewZoomAffectsVertAxis = RegistryFlags.IsRegistryFlagSet("ProfileViewZoomAffectsVertAxis", registryKey);
                    if (registryKey.GetValue("ProfileViewShowGrid") != null)
                        ProfileViewShowGrid = RegistryFlags.IsRegistryFlagSet("ProfileViewShowGrid", registryKey);
                    if (registryKey.GetValue("ProfileViewShowAxis") != null)
                        ProfileViewShowAxis = RegistryFlags.IsRegistryFlagSet("ProfileViewShowAxis", registryKey);
                    if (registryKey.GetValue("ProfileViewShowProfileOrdinates") != null)
                        ProfileViewShowProfileOrdinates = RegistryFlags.IsRegistryFlagSet("ProfileViewShowProfileOrdinates", registryKey);
                    if (registryKey.GetValue("ProfileViewShowAlignmentOrdinates") != null)
                        ProfileViewShowAlignmentOrdinates = RegistryFlags.IsRegistryFlagSet("ProfileViewShowAlignmentOrdinates", registryKey);
                    if (registryKey.GetValue("ProfileViewShowTicks") != null)
                        ProfileViewShowTicks = RegistryFlags.IsRegistryFlagSet("ProfileViewShowTicks", registryKey);
                    if (registryKey.GetValue("ProfileViewShowText") != null)
                        ProfileViewShowText = RegistryFlags.IsRegistryFlagSet("ProfileViewShowText", registryKey);
                    if (registryKey.GetValue("ProfileViewTickSize") != null)
                        ProfileViewTickSize = float.Parse((string)registryKey.GetValue("ProfileViewTickSize"));
                    if (registryKey.GetValue("ProfileViewMarkerSize") != null)
                        ProfileViewMarkerSize = float.Parse((string)registryKey.GetValue("ProfileViewMarkerSize"));
                    if (registryKey.GetValue("ProfileViewBackgroundColor") != null)
                        ProfileViewBackgroundColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewBackgroundColor")));
                    if (registryKey.GetValue("ProfileViewPrimaryProfileColor") != null)
                        ProfileViewPrimaryProfileColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewPrimaryProfileColor")));
                    if (registryKey.GetValue("ProfileViewProfileOrdinatesColor") != null)
                        ProfileViewProfileOrdinatesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewProfileOrdinatesColor")));
                    if (registryKey.GetValue("ProfileViewAlignmentOrdinatesColor") != null)
                        ProfileViewAlignmentOrdinatesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewAlignmentOrdinatesColor")));
                    if (registryKey.GetValue("ProfileViewSecondaryProfileColor") != null)
                        ProfileViewSecondaryProfileColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewSecondaryProfileColor")));
                    if (registryKey.GetValue("ProfileViewGridLinesColor") != null)
                        ProfileViewGridLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewGridLinesColor")));
                    if (registryKey.GetValue("ProfileViewAxisLineColor") != null)
                        ProfileViewAxisLineColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewAxisLineColor")));
                    if (registryKey.GetValue("ProfileViewHighlightSymbolColor") != null)
                        ProfileViewHighlightSymbolColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewHighlightSymbolColor")));
                    if (registryKey.GetValue("ProfileViewTickLinesColor") != null)
                        ProfileViewTickLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewTickLinesColor")));
                    if (registryKey.GetValue("ProfileViewTextColor") != null)
                        ProfileViewTextColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("ProfileViewTextColor")));
                    if (registryKey.GetValue("UiShowProfileView") != null)
                        ShowProfileView = RegistryFlags.IsRegistryFlagSet("UiShowProfileView", registryKey);
                    // Section view values start here. Like the other groups, they are read from
                    // the same key that was opened above.
                    if (registryKey.GetValue("SectionViewScaleExaggeration") != null)
                        SectionViewScaleExaggeration = Convert.ToDouble(registryKey.GetValue("SectionViewScaleExaggeration"));
                    if (registryKey.GetValue("SectionViewGridSpacingHorizAxis") != null)
                        SectionViewGridSpacingHorizAxis = Convert.ToDouble(registryKey.GetValue("SectionViewGridSpacingHorizAxis"));
                    if (registryKey.GetValue("SectionViewGridSpacingVertAxis") != null)
                        SectionViewGridSpacingVertAxis = Convert.ToDouble(registryKey.GetValue("SectionViewGridSpacingVertAxis"));
                    if (registryKey.GetValue("SectionViewZoomAffectsHorizAxis") != null)
                        SectionViewZoomAffectsHorizAxis = RegistryFlags.IsRegistryFlagSet("SectionViewZoomAffectsHorizAxis", registryKey);
                    if (registryKey.GetValue("SectionViewZoomAffectsVertAxis") != null)
                        SectionViewZoomAffectsVertAxis = RegistryFlags.IsRegistryFlagSet("SectionViewZoomAffectsVertAxis", registryKey);
                    if (registryKey.GetValue("SectionViewShowGrid") != null)
                        SectionViewShowGrid = RegistryFlags.IsRegistryFlagSet("SectionViewShowGrid", registryKey);
                    if (registryKey.GetValue("SectionViewShowAxis") != null)
                        SectionViewShowAxis = RegistryFlags.IsRegistryFlagSet("SectionViewShowAxis", registryKey);
                    if (registryKey.GetValue("SectionViewShowOrdinates") != null)
                        SectionViewShowOrdinates = RegistryFlags.IsRegistryFlagSet("SectionViewShowOrdinates", registryKey);
                    if (registryKey.GetValue("SectionViewShowText") != null)
                        SectionViewShowText = RegistryFlags.IsRegistryFlagSet("SectionViewShowText", registryKey);
                    if (registryKey.GetValue("SectionViewShowTicks") != null)
                        SectionViewShowTicks = RegistryFlags.IsRegistryFlagSet("SectionViewShowTicks", registryKey);
                    if (registryKey.GetValue("SectionViewTickSize") != null)
                        SectionViewTickSize = float.Parse((string)registryKey.GetValue("SectionViewTickSize"));
                    if (registryKey.GetValue("SectionViewMarkerSize") != null)
                        SectionViewMarkerSize = float.Parse((string)registryKey.GetValue("SectionViewMarkerSize"));
                    if (registryKey.GetValue("SectionViewBackgroundColor") != null)
                        SectionViewBackgroundColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewBackgroundColor")));
                    if (registryKey.GetValue("SectionViewPrimarySectionColor") != null)
                        SectionViewPrimarySectionColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewPrimarySectionColor")));
                    if (registryKey.GetValue("SectionViewPrimaryOrdinatesColor") != null)
                        SectionViewPrimaryOrdinatesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewPrimaryOrdinatesColor")));
                    if (registryKey.GetValue("SectionViewSecondarySectionColor") != null)
                        SectionViewSecondarySectionColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewSecondarySectionColor")));
                    if (registryKey.GetValue("SectionViewGridLinesColor") != null)
                        SectionViewGridLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewGridLinesColor")));
                    if (registryKey.GetValue("SectionViewAxisLineColor") != null)
                        SectionViewAxisLineColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewAxisLineColor")));
                    if (registryKey.GetValue("SectionViewHighlightSymbolColor") != null)
                        SectionViewHighlightSymbolColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewHighlightSymbolColor")));
                    if (registryKey.GetValue("SectionViewTickLinesColor") != null)
                        SectionViewTickLinesColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewTickLinesColor")));
                    if (registryKey.GetValue("SectionViewTextColor") != null)
                        SectionViewTextColor = Color.FromArgb(Convert.ToInt32(registryKey.GetValue("SectionViewTextColor")));
                    // Last value read. The using block then disposes the key whether or not it was
                    // found.
                    if (registryKey.GetValue("UiShowSectionView") != null)
                        ShowSectionView = RegistryFlags.IsRegistryFlagSet("UiShowSectionView", registryKey);
                }
            }

            return result;
        }

        /// <summary>
        /// Makes a deep copy of all active preferences.
        /// </summary>
        /// <returns>A deep copy of the object upon which this method is called.</returns>
        internal PreferenceOptions Clone()
        {
            PreferenceOptions preferenceOptionsDeepCopy = null;

            // MemberwiseClone makes a shallow field-by-field copy. Each field is a bool, int,
            // double, float, Color struct or string, and a string cannot be changed in place, so
            // setting a property on the copy never alters the original.
            preferenceOptionsDeepCopy = (PreferenceOptions)MemberwiseClone();

            return preferenceOptionsDeepCopy;
        }
        #endregion
    }
}
