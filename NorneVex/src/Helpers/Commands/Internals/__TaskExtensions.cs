using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorneVex.Helpers.Commands.Internals;
/// <summary>
/// A set of internal Task helpers.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[Obsolete("This type is not intended to be used directly by user code")]
public static class __TaskExtensions
{
	/// <summary>
	/// A helper type to wait for a Task with no result without ending its execution.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This type is not intended to be called directly by user code")]
    public readonly struct TaskAwaitableWithoutEndValidation
	{
		private readonly Task task;

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		public TaskAwaitableWithoutEndValidation(Task task) => this.task = task;

		/// <summary>
		/// Forwards the completion members to the task's TaskAwaiter, while GetResult does not
		/// rethrow the task's exception.
		/// </summary>
		public readonly struct Awaiter : ICriticalNotifyCompletion
		{
			private readonly TaskAwaiter taskAwaiter;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Awaiter(Task task) => this.taskAwaiter = task.GetAwaiter();

			public bool IsCompleted
			{
				[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
				get => this.taskAwaiter.IsCompleted;
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
			public void GetResult()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
			public void OnCompleted(Action continuation) => this.taskAwaiter.OnCompleted(continuation);

			/// <summary>
			/// Unlike OnCompleted, this does not flow the ExecutionContext to the continuation.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
			public void UnsafeOnCompleted(Action continuation) => this.taskAwaiter.UnsafeOnCompleted(continuation);
		}
	}
}
