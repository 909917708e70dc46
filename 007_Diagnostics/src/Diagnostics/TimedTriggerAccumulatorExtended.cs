/*
 * Batches calls to Trigger: the first call while no timer is pending arms a one-shot timer for
 * Delay, and each call also records its UTC time. When the timer fires, Callback copies and clears
 * the recorded times under the shared lock, then invokes the delegate with them. Calls made after
 * that reset start a new batch and arm the timer again.
 */
using System;
using System.Threading;

namespace QUALARO.Globals.Utility;

public class TimedTriggerAccumulatorExtended : IDisposable
{
    public delegate void TimedTrigger(DateTime[] requestTimeStamps);
    /// <summary>
    /// Gets the delay before the delegate is invoked.
    /// </summary>
    public TimeSpan Delay { get; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="delay">Delay before the trigger should be triggered.</param>
    /// <param name="trigger">Delegate to be called.</param>
    public TimedTriggerAccumulatorExtended(TimeSpan delay,TimedTrigger trigger)
    {
        _lock=new object();
        if(delay<=TimeSpan.Zero)throw new ArgumentOutOfRangeException(nameof(delay),"Delay needs to be more than 0");
        Delay=delay;
        _timer=new Timer(Callback,null, Timeout.Infinite,Timeout.Infinite);
        _triggered = false;
        _trigger = trigger ?? throw new ArgumentNullException(nameof(trigger));
        _requestTimeStampContainer=new DateTime[4];
        _requestTimeStampCount=0;
    }

    /// <summary>
    /// Triggers the delegate. It will keep track of when the it was requested to be called. 
    /// </summary>
    public void Trigger()
    {   
        // The time is read before taking the lock, so stored order follows lock entry rather than
        // strictly this timestamp.
        var now=DateTime.UtcNow;
        lock(_lock)
        {
            // A full buffer doubles while keeping earlier times in order, e.g. the fifth call
            // grows 4 slots to 8.
            if(_requestTimeStampContainer.Length<=_requestTimeStampCount)
            {
                var newContainer=new DateTime[_requestTimeStampContainer.Length*2];
                Array.Copy(_requestTimeStampContainer,newContainer,_requestTimeStampContainer.Length);
                _requestTimeStampContainer=newContainer;
            }
            _requestTimeStampContainer[_requestTimeStampCount]=now;
            _requestTimeStampCount++;

            if(!_triggered)
            {
                _timer.Change(Delay,Timeout.InfiniteTimeSpan);
                _triggered=true;
            }
        }
    }

    private void Callback(object state)
    {
        DateTime[] copyOfRequestTimeStamps;
        lock(_lock)
        {
             // Only the first count entries are copied; the grown buffer is kept and reused after
             // the count resets.
             copyOfRequestTimeStamps=new DateTime[_requestTimeStampCount];
            Array.Copy(_requestTimeStampContainer,copyOfRequestTimeStamps,_requestTimeStampCount);
            _requestTimeStampCount=0;
            _triggered=false;
        }
        // Runs outside the lock, so Trigger calls during the delegate do not block and can arm the
        // next batch.
        _trigger(copyOfRequestTimeStamps);
    }

    private readonly object _lock;
    private readonly TimedTrigger _trigger;
    private readonly Timer _timer;
    private bool _triggered;
    private DateTime[] _requestTimeStampContainer;
    private int _requestTimeStampCount;

    /// <inheritdoc/>
    public void Dispose()
    {
        lock(_lock)
            _timer.Dispose();
    }
}
