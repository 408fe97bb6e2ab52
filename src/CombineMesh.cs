using UnityEngine;
using System.Linq;

public class CombineMesh : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Merges all child meshes into one on this object, one material each, then hides the originals.
	/// </summary>
	[ContextMenu("Combine")]
	public void combine()
	{
		MeshFilter[] mf = GetComponentsInChildren<MeshFilter> ();
		CombineInstance[] ci = new CombineInstance[mf.Length];
		for (int i=0; i<mf.Length; i++) {
			ci[i].mesh=mf[i].sharedMesh;
			ci[i].transform=transform.worldToLocalMatrix*mf[i].transform.localToWorldMatrix;
			mf[i].gameObject.SetActive(false);
				}
		transform.gameObject.AddComponent<MeshFilter> ().mesh = new Mesh ();
		transform.GetComponent<MeshFilter> ().mesh.CombineMeshes (ci, false);
		gameObject.AddComponent<MeshRenderer> ().sharedMaterials = mf.Select (m => m.GetComponent<MeshRenderer> ().sharedMaterial).ToArray ();
	}
}
