using Foundation;

public static class NSErrorExtensions
{
  /// <summary>
  /// The error's text, as iOSServices logs it after the code.
  /// </summary>
  public static string GetPayload(this NSError error)
  {
    return error.LocalizedDescription;
  }
}
