using System;
using System.Threading;

namespace QUALARO.Globals.Utility;public class VariableSemaphore:IDisposable
{
    public VariableSemaphore(int limit)
    {
        if(limit<1)throw new ArgumentOutOfRangeException(nameof(limit),limit,"Limit must be at least 1");
        _limit=limit;
        _counter=0;
        _eventWaitHandle=new EventWaitHandle(true,EventResetMode.AutoReset);
        _waitLock=new object();
        _counterLock=new object();
        _fullReleaseEventWaitHandle=new EventWaitHandle(true,EventResetMode.ManualReset);
    }

    /// <summary>
    /// Gets or sets the limit of the semaphore, must be at least 1.
    /// </summary>
    public int Limit
    {
        get
        {
            lock(_counterLock)
                return _limit;
        }

        set
        {
            if(value<1)throw new ArgumentOutOfRangeException(nameof(value),value,"Limit must be at least 1");
            lock(_counterLock)
            {
                if(_limit==value)return;
                _limit=value;
                if(_counter>=_limit)_eventWaitHandle.Reset();
                else _eventWaitHandle.Set();
            }
        }
    }

    /// <summary>
    /// Wait infinitely until the semaphore access is granted.
    /// </summary>
    public void Wait()
    {
        Wait(Timeout.InfiniteTimeSpan);
    }
    /// <summary>
    /// Wait until the timeout for the semaphore access is granted.
    /// </summary>
    /// <returns>True if the access was granted inside the timeout, else False.</returns>
    public bool Wait(TimeSpan timeout)
    {
        lock(_waitLock)
        {
            if(!_eventWaitHandle.WaitOne(timeout))return false;
            lock(_counterLock)
            {
                _counter++;
                if(_counter<_limit)
                    _eventWaitHandle.Set();
                _fullReleaseEventWaitHandle.Reset();
            }
            return true;
        }
    }
    /// <summary>
    /// Releases the access to the semaphore.
    /// </summary>
    public void Release()
    {
        lock(_counterLock)
        {
            if(_counter<=0)
                throw new InvalidOperationException("No threads are currently accessing this semaphore, cannot release any access");
            _counter--;
            if(_counter<_limit)
            {
                _eventWaitHandle.Set();
                if(_counter==0)_fullReleaseEventWaitHandle.Set();
            }
        }
    }

    /// <summary>
    /// Waits until all access to this semaphore are released.
    /// </summary>
    /// <param name="timeout">Time to wait.</param>
    /// <returns>If the timeout has elapsed without all access being released then returns false; otherwise, returns true.</returns>
    public bool WaitForFullRelease(TimeSpan timeout)
    {
        return _fullReleaseEventWaitHandle.WaitOne(timeout);
    }
    private readonly EventWaitHandle _fullReleaseEventWaitHandle;

    private readonly EventWaitHandle _eventWaitHandle;
    private readonly object _waitLock;
    private readonly object _counterLock;
    private int _counter;
    private int _limit;

    /// <inheritdoc/>
    public void Dispose()
    {
        _fullReleaseEventWaitHandle.Dispose();
        _eventWaitHandle.Dispose();
    }

}
