/*
 * Contract for acting on a ServiceName, with an event that carries a ServiceName.
 */
using System;

namespace Foundation.Core;

public interface IHotkeyActor
{
	event Action<ServiceName> Invoked;

	void Act(ServiceName Service);
}
