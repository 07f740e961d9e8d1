using System;
using System.Threading;

namespace Borland.Vcl.Classes
{
	/// <summary>A method queued for the main thread by CheckSynchronize: the call, whether a caller waits, and its signal.</summary>
	internal class SyncCall
	{
		internal struct TSynchronizeRecord
		{
			public TThreadMethod FMethod;
			public Exception FSynchronizeException;
		}

		internal TSynchronizeRecord SyncRec;
		internal bool Queued;
		internal EventWaitHandle Signal;
	}
}
