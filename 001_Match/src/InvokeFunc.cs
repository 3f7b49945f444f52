/// <summary>
/// Delayed callback run by DInvoke / DInvokeManager.
/// </summary>
public delegate void InvokeFunc();
