/*
 * Adds no behavior of its own; all behavior comes from BelvevexOtmBase.
 */
using System;

[Serializable]
public class BelvevexOtm06 : BelvevexOtmBase
{
	// public:
	public BelvevexOtm06() {
	}	
}
