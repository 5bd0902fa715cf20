using System;
using System.Threading;
using System.Threading.Tasks;

namespace VelmeFen.DotNetLibrary {
	/// <summary>
	/// Const interval fire a task (or other requested operations).
	/// </summary>
	/// <remarks>
	/// Use case 1: repetitive timer.  Use case 2: repetitive try { attempt to do something } while (!success) style.
	/// </remarks>
	public static class TaskRepeater {
		/// <summary>
		/// Run repeating operations until CancellationToken indicates to stop.
		/// Operations are spaced in time by, at least, the specified interval.
		/// </summary>
		/// <param name="pollInterval">timespan between successive calls of action</param>
		/// <param name="action">delegate to execute</param>
		/// <param name="abortToken">CancellationToken that will abort the task</param>
		/// <param name="runOnStart">If true invokes the action immediately</param>
		/// <returns></returns>
		/// <remarks>
		///	        // This will show the status of the reader and wait at 60s between each status, until and reader stops communicating
		///         var statusTimer = TaskRepeater.Interval(TimeSpan.FromSeconds(60), () => {
		///             _logger.Info($"READER STATUS: {reader.ReadCommsMethod}; Battery={reader.BatteryLife}%, Status={reader.Status}, Memory={reader.MemoryLeftInBytes}, Running={reader.IsRunning}");
		///         }, _cancelTokenSource.Token);
		/// </remarks>
		public static Task Interval(TimeSpan pollInterval, Action action, CancellationToken abortToken, bool runOnStart = false) {
			// LongRunning gives the loop its own thread, since it blocks in WaitAny. If the token
			// is already cancelled, the task never starts and even runOnStart is skipped.
			return Task.Factory.StartNew(() => {
				if (runOnStart) action.Invoke();
				// The next run starts pollInterval after the previous action ends, so the period
				// is the interval plus the action's run time. An exception from the action faults
				// the task and stops the repeating.
				while (!abortToken.IsCancellationRequested) {
					// Wait for delay or cancel
					if (WaitHandle.WaitAny(new WaitHandle[] { abortToken.WaitHandle }, pollInterval) == 0) break;  // Abort requested
					// Execute the action
					action.Invoke();
				}
				return;  // For .Wait() intellisense
			}, abortToken, TaskCreationOptions.LongRunning, TaskScheduler.Default);
		}

		/// <summary>
		/// Run repeating operations until CancellationToken indicates to stop.
		/// Operations are spaced in time by, at least, the specified interval.
		/// Operations execute immediately when a ManualResetEvent is signeled.
		/// 
		/// The result passed in the action:
		///	 true:		immediateAction Event
		///  false:		waiting period was hit
		/// </summary>
		/// <param name="pollInterval">timespan between successive calls of action</param>
		/// <param name="action">delegate to execute</param>
		/// <param name="abortToken">CancellationToken that will abort the task</param>
		/// <param name="immediateActionEvent">An event to indicate an immedidate action</param>
		/// <param name="runOnStart">If true invokes the action immediately</param>
		/// <returns></returns>
		/// <remarks>
		///	        // This will show the status of the reader and wait at 60s between each status, until and reader stops communicating
		///         var statusTimer = TaskRepeater.Interval(TimeSpan.FromSeconds(60), () => {
		///             _logger.Info($"READER STATUS: {reader.ReadCommsMethod}; Battery={reader.BatteryLife}%, Status={reader.Status}, Memory={reader.MemoryLeftInBytes}, Running={reader.IsRunning}");
		///         }, _cancelTokenSource.Token);
		/// </remarks>
		public static Task Interval(TimeSpan pollInterval, Action<bool> action, CancellationToken abortToken, WaitHandle immediateActionEvent, bool runOnStart = false) {
			return Task.Factory.StartNew(() => {
				// The run on start reports true, the same as an event wake-up.
				if (runOnStart) action.Invoke(true);
				while (!abortToken.IsCancellationRequested) {
					// Wait for delay or cancel
					int wcode = WaitHandle.WaitAny(new WaitHandle[] { abortToken.WaitHandle, immediateActionEvent }, pollInterval);
					// 0 is the token, 1 the event, WaitTimeout the interval; if both handles are
					// set, the lower index (abort) wins. An event that stays set returns 1 at once
					// every time, so the action runs back to back.
					if (wcode == 0) break;  // Abort requested
					// Execute the action
					action.Invoke(wcode == 1);
				}
				return;  // For .Wait() intellisense
			}, abortToken, TaskCreationOptions.LongRunning, TaskScheduler.Default);
		}
	}
}
