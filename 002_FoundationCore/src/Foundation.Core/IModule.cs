/*
 * A disposable module whose OnLoad is handed an IBinder for bindings.
 */
using System;

namespace Foundation.Core;

public interface IModule : IDisposable
{
	void OnLoad(IBinder Binder);
}
