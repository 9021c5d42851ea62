using System;
using System.Windows.Forms;

namespace Unclassified
{
	/// <summary>
	/// Runs a callback once after a delay, on the UI thread that created the call.
	/// </summary>
	public class DelayedCall
	{
		private readonly Timer timer = new Timer();
		private Action callback;

		protected DelayedCall()
		{
			timer.Tick += delegate { Fire(); };
		}

		/// <summary>Creates a call that is not yet waiting.</summary>
		public static DelayedCall Create(Action callback, int milliseconds)
		{
			DelayedCall dc = new DelayedCall();
			dc.callback = callback;
			dc.timer.Interval = Math.Max(milliseconds, 1);
			return dc;
		}

		/// <summary>Creates a call and starts its wait.</summary>
		public static DelayedCall Start(Action callback, int milliseconds)
		{
			DelayedCall dc = Create(callback, milliseconds);
			dc.Reset(milliseconds);
			return dc;
		}

		protected void SetCallback(Action callback)
		{
			this.callback = callback;
		}

		/// <summary>True while started and neither run nor cancelled.</summary>
		public bool IsWaiting
		{
			get { return timer.Enabled; }
		}

		/// <summary>(Re)starts the wait with the given time.</summary>
		public void Reset(int milliseconds)
		{
			timer.Stop();
			timer.Interval = Math.Max(milliseconds, 1);
			timer.Start();
		}

		public void Cancel()
		{
			timer.Stop();
		}

		/// <summary>Runs a waiting callback at once and ends the wait.</summary>
		public void Fire()
		{
			if (!timer.Enabled) return;
			timer.Stop();
			callback();
		}
	}

	/// <summary>
	/// A delayed call that hands one argument to its callback.
	/// </summary>
	public class DelayedCall<T> : DelayedCall
	{
		public static DelayedCall<T> Start(Action<T> callback, T arg, int milliseconds)
		{
			DelayedCall<T> dc = new DelayedCall<T>();
			dc.SetCallback(delegate { callback(arg); });
			dc.Reset(milliseconds);
			return dc;
		}
	}
}
