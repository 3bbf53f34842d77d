/*
 * Checks the Spooler<int> base class through RecordingSpooler, whose ProcessItem logs every run
 * and raises the starting and completed events itself. Add hands items to the spooler, which
 * processes them on its own, so the tests wait on ManualResetEventSlim signals set from the events
 * before inspecting the log. One test checks order, the absence of overlap and the state changes,
 * the other that an exception from one item does not stop the next.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TorteNor.Spooler;
using Xunit;

namespace Gartatec.Tests
{
    public class SpoolerTests
    {
        // Reports each item as starting, runs it, and reports it completed, as InterfaceBase does.
        class RecordingSpooler : Spooler<int>
        {
            /// <summary>
            /// Log is also the lock shared with the test's event handlers, so their entries and the
            /// run entries interleave in one order.
            /// </summary>
            public readonly List<string> Log = new List<string>();
            /// <summary>
            /// No item fails while Failing is -1, since the tests only add positive items.
            /// </summary>
            public int Failing = -1;
            /// <summary>
            /// Counts ProcessItem calls in progress; a second concurrent call logs "overlap", which
            /// the expected log never contains.
            /// </summary>
            int _running;

            protected override void ProcessItem(int item)
            {
                // The failing item throws before the starting event, so it leaves no log entry and
                // raises no completed event.
                if (item == Failing)
                    throw new InvalidOperationException("item " + item + " failed");
                OnProcessItemStarting(new SpoolerEventArgs<int>(item));
                lock (Log)
                {
                    if (Interlocked.Increment(ref _running) != 1) Log.Add("overlap");
                    Log.Add("run " + item);
                }
                Thread.Sleep(20);
                Interlocked.Decrement(ref _running);
                OnProcessItemCompleted(new SpoolerEventArgs<int>(item));
            }
        }

        [Fact]
        public void ItemsRunOneAtATimeInOrderAndStateReturnsToIdle()
        {
            var spooler = new RecordingSpooler();
            var states = new List<State>();
            var done = new ManualResetEventSlim();
            // done is set on the change to Idle, which only comes after all three items.
            spooler.StateChanged += (s, e) => { lock (states) states.Add(spooler.State); if (spooler.State == State.Idle) done.Set(); };
            spooler.ProcessItemStarting += (s, e) => { lock (spooler.Log) spooler.Log.Add("start " + e.Item); };
            spooler.ProcessItemCompleted += (s, e) => { lock (spooler.Log) spooler.Log.Add("done " + e.Item); };

            spooler.Add(1);
            spooler.Add(2);
            spooler.Add(3);

            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { "start 1", "run 1", "done 1", "start 2", "run 2", "done 2", "start 3", "run 3", "done 3" }, spooler.Log);
            // Exactly one Busy and one Idle: the state does not go back to Idle between queued
            // items.
            Assert.Equal(new List<State> { State.Busy, State.Idle }, states);
            Assert.Equal(0, spooler.Count);
        }

        [Fact]
        public void AnItemThatThrowsDoesNotHoldUpTheNextOne()
        {
            var spooler = new RecordingSpooler { Failing = 1 };
            var done = new ManualResetEventSlim();
            spooler.ProcessItemCompleted += (s, e) => done.Set();

            spooler.Add(1);
            spooler.Add(2);

            Assert.True(done.Wait(5000), "the item after the failing one did not run");
            // Only item 2 ran, and its completed event is the one that released the wait.
            Assert.Equal(new[] { "run 2" }, spooler.Log);
        }
    }
}
