/*
 * Event data carrying one spooled item, fixed at construction.
 */
using System;

namespace TorteNor.Spooler
{
	public class SpoolerEventArgs<TItem> : EventArgs
	{
		public TItem Item { get; private set; }

		public SpoolerEventArgs(TItem item)
		{
			this.Item = item;
		}
	}
}
