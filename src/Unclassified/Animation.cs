using System;
using System.Windows.Forms;

namespace Unclassified.Util
{
	public enum AnimationTypes
	{
		ResizeVert
	}

	/// <summary>
	/// Changes a form's height by a given amount in a few steps, then calls back with the form.
	/// </summary>
	public class Animation
	{
		private const int Steps = 5;

		private readonly Form target;
		private readonly int startHeight;
		private readonly int delta;
		private readonly Action<object> callback;
		private readonly Timer timer = new Timer();
		private int step;

		public Animation(AnimationTypes type, Form target, int delta, Action<object> callback)
		{
			this.target = target;
			this.startHeight = target.Height;
			this.delta = delta;
			this.callback = callback;
			timer.Interval = 15;
			timer.Tick += timer_Tick;
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			step++;
			target.Height = startHeight + delta * step / Steps;
			if (step == Steps)
			{
				timer.Stop();
				timer.Dispose();
				callback(target);
			}
		}
	}
}
