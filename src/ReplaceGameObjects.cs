using System;
using UnityEngine;

/// <summary>
/// Runs in the editor; ticking execute does one pass, then clears itself.
/// </summary>
[ExecuteInEditMode]
public class ReplaceGameObjects: MonoBehaviour {
	public Transform oldGameObjectParent;

	public String nameOldGameObject;
	public GameObject prefabNewGameObject;
	public String newGameObjectBaseName;

	public bool destroyOldGameObject;
	public bool execute;

	private int cont;

	void ReplaceGameObject(){
		// i advances only on non-matches: a matched child leaves this parent, so the next child
		// shifts into slot i.
		for(int i = 0; i < oldGameObjectParent.childCount; ){
			Transform transformChild = oldGameObjectParent.GetChild(i);
			if( transformChild.name == this.nameOldGameObject){
				GameObject newGameObject = (GameObject)Instantiate(this.prefabNewGameObject, transformChild.position, transformChild.rotation);
				// cont is not reset between passes, so names keep counting, e.g. Tree_0, Tree_1.
				newGameObject.name = this.newGameObjectBaseName + "_" + this.cont;
				newGameObject.transform.parent = oldGameObjectParent;
				if( destroyOldGameObject ) {
					DestroyImmediate( transformChild.gameObject );
				}else{
					transformChild.parent = null;
					transformChild.gameObject.SetActive( false );
				}
				this.cont++;
			}else{
				i++;
			}
		}
	}

	void Update () {
		if( this.execute ){
			this.execute = false;
			this.ReplaceGameObject();
		}
	}
}
