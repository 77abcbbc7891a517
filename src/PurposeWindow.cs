/// <summary>
/// Called with the pressed button number; ParentScene plays OK for 0 and cancel otherwise.
/// </summary>
public delegate void PurposeWindowSePlay( int no );
