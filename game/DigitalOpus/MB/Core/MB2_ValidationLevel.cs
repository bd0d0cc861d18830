/*
 * Three validation depths, none, quick and robust, numbered 0 to 2.
 */
using UnityEngine;


namespace DigitalOpus.MB.Core{
	public enum MB2_ValidationLevel
	{
		none,
		quick,
		robust,
	}
}
