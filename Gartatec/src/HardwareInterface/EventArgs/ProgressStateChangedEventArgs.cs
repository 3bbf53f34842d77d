/*
 * Progress update where each field comes with an Update flag. Every setter sets its flag, so a
 * receiver can tell which of value, maximum and message were supplied. Each constructor fills only
 * its own arguments, and it does so through the setters, so only those flags become true. For
 * example, new ProgressStateChangedEventArgs(5) sets UpdateProgressValue but not UpdateMsg.
 */
using System;

namespace HardwareInterface.EventArgs
{
  public class ProgressStateChangedEventArgs  : System.EventArgs
  {
    private int _progressValue;
    private int _progressMaxValue;
    /// <summary>
    /// Starts empty, not null, so Msg can be read safely even when no message was given.
    /// </summary>
    private string _msg = string.Empty;

    public int ProgressValue
    {
      get { return _progressValue; }
      set
      {
        _progressValue = value;
        UpdateProgressValue = true;
      }
    }

    public int ProgressMaxValue
    {
      get { return _progressMaxValue; }
      set
      {
        _progressMaxValue = value;
        UpdateProgressMaxValue = true;
      }
    }

    public string Msg
    {
      get { return _msg; }
      set
      {
        _msg = value;
        UpdateMsg = true;
      }
    }

    /// <summary>
    /// The flags can also be set directly, apart from the setters.
    /// </summary>
    public bool UpdateMsg { get; set; }

    public bool UpdateProgressValue { get; set; }

    public bool UpdateProgressMaxValue { get; set; }

    public ProgressStateChangedEventArgs() { }

    public ProgressStateChangedEventArgs(int progressValue, int progressMaxValue, string msg)
    {
      ProgressValue = progressValue;
      ProgressMaxValue = progressMaxValue;
      Msg = msg;
    }

    public ProgressStateChangedEventArgs(int progressValue, int progressMaxValue)
    {
      ProgressValue = progressValue;
      ProgressMaxValue = progressMaxValue;
    }

    public ProgressStateChangedEventArgs(int progressValue, string msg)
    {
      ProgressValue = progressValue;
      Msg = msg;
    }

    public ProgressStateChangedEventArgs(int progressValue)
    {
      ProgressValue = progressValue;
    }

    public ProgressStateChangedEventArgs(string msg)
    {
      Msg = msg;
    }
  }
}
