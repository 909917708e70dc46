using System;
using System.Threading;

namespace QUALARO.Globals.Utility;

public class TimedTriggerAccumulator : IDisposable
{
    public delegate void TimedTrigger();
    /// <summary>
    /// Gets the delay before the delegate is invoked.
    /// </summary>
    public TimeSpan Delay { get; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="delay">Delay before the Delegate should be triggered.</param>
    /// <param name="trigger">Delegate to be called.</param>
    public TimedTriggerAccumulator(TimeSpan delay,TimedTrigger trigger)
    {
        _lock=new object();
        if(delay<=TimeSpan.Zero)throw new ArgumentOutOfRangeException(nameof(delay),"Delay needs to be more than 0");
        Delay=delay;
        _timer=new Timer(Callback,null, Timeout.Infinite,Timeout.Infinite);
        _triggered = false;
        _trigger = trigger ?? throw new ArgumentNullException(nameof(trigger));
    }

    /// <summary>
    /// Triggers the delegate.
    /// </summary>
    public void Trigger()
    {
        lock(_lock)
        {
            if(!_triggered)
            {
                _timer.Change(Delay,Timeout.InfiniteTimeSpan);
                _triggered=true;
            }
        }
    }

    private void Callback(object state)
    {
        lock(_lock)_triggered=false;
        _trigger();
    }

    private readonly object _lock;
    private readonly TimedTrigger _trigger;
    private readonly Timer _timer;
    private bool _triggered;

    /// <inheritdoc/>
    public void Dispose()
    {
        lock(_lock)
            _timer.Dispose();
    }
}
