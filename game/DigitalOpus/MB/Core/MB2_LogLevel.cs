/*
 * Six logging levels ordered from none (0) to trace (5).
 */
using UnityEngine;

namespace DigitalOpus.MB.Core
{
	public enum MB2_LogLevel
	{
		none,
		error,
		warn,
		info,
		debug,
		trace
	}
}
