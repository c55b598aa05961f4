/*
 * Two timer kinds; NULL is zero and therefore the default.
 */
namespace TCGTimer
{
  public enum TimerListerType
  {
    NULL,
    TIMER_POURTIME,
  }
}
