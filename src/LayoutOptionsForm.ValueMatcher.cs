using System.Windows.Forms;

using ObreRel.C3D.ProjectExplorer;

  /// <summary>
  /// Defines the form used for displaying the configurable options to
  /// determine which label and item styles to display per category type.
  /// </summary>
  internal sealed partial class LayoutOptionsForm : Form
  {
    /// <summary>
    /// One instance shared by every form, since the field is static; changes made through it are
    /// seen by all forms in the process.
    /// </summary>
    private static DisplayOptions defaultOptions = new DisplayOptions();

    /// <summary>
    /// Compares values against a stored expected value.
    /// </summary>
    private sealed class ExpectedValueMatcher
    {
      /// <summary>
      /// Defaults to zero until set.
      /// </summary>
      public int ExpectedValue;

      public bool Matches(int value)
      {
        return value == ExpectedValue;
      }
    }
  }
