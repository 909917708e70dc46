/*
 * Runs queued logging callbacks on a fixed pool of foreground threads fed by one blocking queue.
 * QueueAction adds work and counts it, and each worker runs the work and then uncounts it. Once
 * Shutdown has been set, a count of zero closes the queue and every worker's loop ends. Start
 * launches the threads, possibly long after construction, and work queues up in the meantime.
 * Dispose marks shutdown, closes the queue if it is empty, joins started threads and disposes the
 * queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace QUALARO.Logging
{
    sealed class LogEventExecution
    {
        /// <summary>
        /// With threadCount 2 this creates LogEventPool#0 and LogEventPool#1. If immediateStart is
        /// false, nothing runs until Start, but QueueAction still accepts work.
        /// </summary>
        internal LogEventExecution(Int32 threadCount, Boolean immediateStart)
        {
            if (threadCount < 1)
            {
                throw new ArgumentException($"Must be at least 1, but was {threadCount}", nameof(threadCount));
            }

            this._executionDelegates = new BlockingCollection<Action>();
            this._threads = new List<Thread>(threadCount);

            for (Int32 i = 0; i < threadCount; i++)
            {
                this._threads.Add(new Thread(() =>
                {
                    // The consuming enumeration blocks while the queue is empty and ends only
                    // after CompleteAdding, so a worker lives until shutdown has drained the
                    // queue.
                    foreach (Action a in this._executionDelegates.GetConsumingEnumerable())
                    {
                        try
                        {
                            // Exceptions from an action are swallowed so that one failing callback
                            // cannot end a worker thread.
                            a();
                        }
                        catch
                        { }

                        lock (this._executionDelegates)
                        {
                            // This guard keeps the pending count from going below zero.
                            if (this._queuedExecutions > 0)
                            {
                                this._queuedExecutions--;
                            }
                        }

                        // Checked after every action, so after Shutdown the worker that finishes
                        // the last pending action closes the queue. If all work drained before
                        // Shutdown, only Dispose performs this check.
                        this.CompleteAddingIfEmptyAndIsShutDown();
                    }
                })
                {
                    // These are foreground threads, so they keep the process alive until
                    // CompleteAdding lets their loops finish.
                    Name = $"LogEventPool#{i}",
                    IsBackground = false
                });
            }

            this._isShutDown = false;
            this._isStarted = false;
            this._isDisposed = false;
            this._queuedExecutions = 0;

            if (immediateStart)
            {
                this.Start(false);
            }
        }

        internal void Start(Boolean ignoreShutdown)
        {
            lock (this._threads)
            {
                // Passing ignoreShutdown true lets threads start even after shutdown so that
                // queued work can still drain. A second Start does nothing.
                if ((this._isShutDown && !ignoreShutdown) || this._isStarted)
                {
                    return;
                }

                foreach (Thread t in this._threads)
                {
                    t.Start();
                }

                this._isStarted = true;
            }
        }

        internal void QueueAction(Action action, Boolean isInternalLogger)
        {
            lock (this._executionDelegates)
            {
                // After Shutdown, only callers passing isInternalLogger true may still add work.
                // Nothing is added once the queue is disposed or closed.
                if ((this._isShutDown && !isInternalLogger) || this._isDisposed || this._executionDelegates.IsAddingCompleted)
                {
                    return;
                }

                if (this._executionDelegates.TryAdd(action))
                {
                    this._queuedExecutions++;
                }
            }
        }

        internal void Shutdown()
        {
            lock (this._executionDelegates)
            {
                if (this._isShutDown)
                {
                    return;
                }

                this._isShutDown = true;
            }
        }

        internal void Dispose()
        {
            this.Shutdown();
            // Closes the queue now if nothing is pending; otherwise the worker that runs the last
            // action closes it.
            this.CompleteAddingIfEmptyAndIsShutDown();

            lock (this._threads)
            {
                // Threads that were never started are not joined, because Thread.Join throws on an
                // unstarted thread. Work still queued then never runs.
                if (this._isStarted)
                {
                    foreach (Thread t in this._threads)
                    {
                        t.Join();
                    }
                }
            }

            lock (this._executionDelegates)
            {
                // Set under the same lock QueueAction checks, so no action can be added to a
                // disposed queue.
                this._isDisposed = true;
                this._executionDelegates.Dispose();
            }
        }

        private void CompleteAddingIfEmptyAndIsShutDown()
        {
            lock (this._executionDelegates)
            {
                if (!this._isShutDown || this._isDisposed)
                {
                    return;
                }

                if (this._executionDelegates.IsAddingCompleted)
                {
                    return;
                }

                if (this._queuedExecutions == 0)
                {
                    this._executionDelegates.CompleteAdding();
                }
            }
        }

        private readonly BlockingCollection<Action> _executionDelegates;

        private readonly List<Thread> _threads;

        private Boolean _isShutDown, _isStarted, _isDisposed;

        /// <summary>
        /// Number of accepted actions that have not finished running yet.
        /// </summary>
        private Int32 _queuedExecutions;
    }
}
