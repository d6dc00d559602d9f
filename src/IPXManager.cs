/*
 * Manager contract limited to parameterless Init and UnInit lifecycle methods.
 */
using UnityEngine;

public interface IPXManager {

	void Init();

	void UnInit();
	
}
