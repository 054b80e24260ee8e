/*
 * Contract matching Unity's Awake and OnDestroy messages, for singleton components to set up and
 * tear down in.
 */
using UnityEngine;

public interface ISingleton
{
	void Awake();
	
	void OnDestroy();
}
