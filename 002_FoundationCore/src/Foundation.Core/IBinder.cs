using System;

namespace Foundation.Core;

/// <summary>
/// Binds interface or classes to implementation.
/// </summary>
/// <remarks>
/// - T - interface/abstract class
/// - TFrom - interface/abstract class
/// - TTarget - real implementation
/// </remarks>
public interface IBinder
{
	void BindSingleton<T>();

	void BindSingleton<TFrom, TTarget>()
		where TTarget : TFrom;

	/// <summary>
	/// With Singleton left at its default of true, one shared instance is bound.
	/// </summary>
	void Bind<TFrom, TTarget>(bool Singleton = true)
		where TTarget : TFrom;

	/// <summary>
	/// Function creates the instance; Singleton also defaults to true here.
	/// </summary>
	void Bind<T>(Func<T> Function, bool Singleton = true);

	void BindToSelf<T>();

	T Get<T>();
}
