/*
 * Empty concrete subclass whose two erase-completion hooks from CanEraseable do nothing.
 */
using UnityEngine;

public class CanErase : CanEraseable {

	public override void prepare() {
	}
	
	public override void Finish()
	{
	}
}
