/*
 * Queues items and processes them one at a time, each on its own BackgroundWorker that runs the
 * subclass's ProcessItem. Add enqueues an item and starts processing if nothing is running. The
 * next item starts only after OnProcessItemCompleted is called or ProcessItem throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TorteNor.Spooler
{
	public abstract class Spooler<TItem>
	{
		public event EventHandler StateChanged;
		protected virtual void OnStateChanged(EventArgs e)
		{
			EventHandler eh = StateChanged;
			if (eh != null)
				eh(this, e);
		}

		private bool _isProcessing = false;
		private readonly Queue<TItem> _pool;

		private State _state = State.Idle;
		public State State
		{
			get { return _state; }
			private set
			{
				if (_state == value) return;
				_state = value;
				OnStateChanged(EventArgs.Empty);
			}
		}

		public int Count
		{
			get { return _pool.Count; }
		}
		readonly object _lockObject = new object();

		protected Spooler()
		{
			_pool = new Queue<TItem>();
		}

		public void Clear()
		{
			lock (_lockObject)
			{
				_pool.Clear();
			}
		}

		public void Add(TItem item)
		{
			lock (_lockObject)
			{
				_pool.Enqueue(item);
			}
			ProcessItems();
		}

		private void ProcessItems()
		{
			lock (_lockObject)
			{
				// Only one item runs at a time; the flag stays set until completion or failure
				// clears it.
				if (_isProcessing) return;
				// An empty queue here means all work is done, so the spooler goes back to Idle.
				if (_pool.Count == 0)
				{
					State = State.Idle;
					return;
				}

				_isProcessing = true;
				State = State.Busy;

				var item = _pool.Dequeue();

				var worker = new BackgroundWorker()
				{
					WorkerSupportsCancellation = true,
					WorkerReportsProgress = true
				};
				worker.DoWork += OnProcessItem;
				worker.RunWorkerAsync(item);
			}
		}

		void OnProcessItem(object sender, DoWorkEventArgs e)
		{
			var worker = (BackgroundWorker)sender;
			// Each worker is used once, so it is unhooked and disposed before its item runs.
			worker.DoWork -= OnProcessItem;
			worker.Dispose();

			try
			{
				ProcessItem((TItem)e.Argument);
			}
			catch
			{
				// On failure the flag is cleared and the next item started before rethrowing, so
				// one bad item does not stall the queue.
				lock (_lockObject)
				{
					_isProcessing = false;
				}
				ProcessItems();
				throw;
			}
		}

		public event EventHandler<SpoolerEventArgs<TItem>> ProcessItemStarting;
		protected virtual void OnProcessItemStarting(SpoolerEventArgs<TItem> e)
		{
			EventHandler<SpoolerEventArgs<TItem>> eh = ProcessItemStarting;
			if (eh != null)
				eh(this, e);
		}

		public event EventHandler<SpoolerEventArgs<TItem>> ProcessItemCompleted;
		protected virtual void OnProcessItemCompleted(SpoolerEventArgs<TItem> e)
		{
			EventHandler<SpoolerEventArgs<TItem>> eh = ProcessItemCompleted;
			if (eh != null)
				eh(this, e);

			// this must be done after the processing, in case the event aggregator wants to add more items to the queue
			_isProcessing = false;

			// Starts the next queued item, or sets State to Idle if none remain.
			ProcessItems();
		}

		/// <summary>
		/// Runs on a worker thread; implementations must call OnProcessItemCompleted when done, or
		/// later items never start.
		/// </summary>
		protected abstract void ProcessItem(TItem item);
	}
}
