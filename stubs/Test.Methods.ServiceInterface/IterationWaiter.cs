// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IterationWaiter: the states of the thermo-trigger wait.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public static class IterationWaiter
	{
		public enum State
		{
			/// <summary>No trigger is being waited for.</summary>
			Waiting,
			/// <summary>The temperature has not reached the trigger yet.</summary>
			Break,
			/// <summary>The trigger is reached; its delay is running.</summary>
			Reached,
		}
	}
}
