/*
 * Builds a vertical stack of trigger zones from pref, one per entry in bolum, spaced aradakiMesafe
 * apart. Each frame it checks whether every zone holds its required count. When all do, any object
 * counted in both a zone and the zone above it is removed from the upper zone. The check then runs
 * again, so one object spanning two levels is not counted twice.
 */
using UnityEngine;

public class KepceDizController : MonoBehaviour {
	int[] bolum;
	int[] bolumtas;
	public GameObject pref;
	public float aradakiMesafe=1;
	KepceDizTrigger[] triggers;
	// Use this for initialization
	void Start () {
		bolum=new int[]{2,1,};
		bolumtas = new int[bolum.Length];
		triggers = new KepceDizTrigger[bolum.Length];
		for (int i = 0; i < bolum.Length; i++) {
			GameObject g=Instantiate(pref);
			g.transform.position=transform.position+Vector3.up*aradakiMesafe*i;
			// Each extra required object widens the zone by one unit on X; bolum 2 adds 1.
			g.transform.localScale+=Vector3.right*(bolum[i]-1);
			triggers[i]=g.GetComponent<KepceDizTrigger>();
			triggers[i].olmasıgereken=bolum[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
		bool tamam = true;
		foreach(KepceDizTrigger i in triggers)
		{
			tamam=tamam& i.bittimi;
		}
		if (tamam) {
			for(int i=0;i<bolum.Length-1;i++)
			{
				foreach(GameObject g in triggers[i].objs){
					if(triggers[i+1].objs.Contains(g))
					{triggers[i+1].removeObject(g);
						tamam=tamam&triggers[i+1].bittimi;}}
			}
			if(tamam)
			{
				Debug.LogError("bitti");
			}
		}
	}
}
