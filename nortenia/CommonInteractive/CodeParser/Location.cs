namespace nortenia.CommonInteractive.CodeParser
{
  /// Represents an location within either a specific known file or the directory/current
  /// directory (for sln).
  public struct Location
  {
    /// <summary>
    /// Plain fields keep the default struct usable: a default Location has a null file, line and
    /// column zero, and is not valid.
    /// </summary>
    private string _file;
    private int _line;
    private int _column;
    private bool _valid;

    /// The file or directory name.
    public string File { get { return _file; } set { _file = value; } }

    /// The line of the location.
    public int Ligne { get { return _line; } set { _line = value; } }

    /// The column in the line of the location.
    public int Colonne { get { return _column; } set { _column = value; } }

    /// True if there is a known location, otherwise false.
    public bool IsValid { get { return _valid; } set { _valid = value; } }
  }
}
