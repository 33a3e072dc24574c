/*
 * Marks one tower floor. When a press is released, it forwards itself to the tower's OnTowerClick
 * and spawns a touch effect under the first UI root. The effect is destroyed when its sound clip
 * ends.
 */
using UnityEngine;

public class TowerCollider : MonoBehaviour {

	public Tower tower;
	public int floorNumber;

	void OnPress(bool pressed) {
		if (!pressed) {
			tower.SendMessage("OnTowerClick", this);

			// エフェクト
			var effect = (GameObject) Instantiate(Resources.Load("Touch Effect"));
			effect.transform.parent = UIRoot.list[0].transform;
			effect.transform.position = transform.position;
			effect.transform.localScale = Vector3.one;
			Destroy(effect, effect.audio.clip.length);
		}
	}

}
