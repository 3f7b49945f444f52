/// <summary>
/// Callback receiving one ObjectReportType value and returning nothing.
/// </summary>
public delegate void BallReportCallBack(ObjectReportType type);
