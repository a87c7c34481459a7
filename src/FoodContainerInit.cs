/*
 * Fills the food grid with one box per FoodMarket entry in the login JSON and loads each box's
 * picture from Resources.
 */
using UnityEngine;
using LitJson;

public class FoodContainerInit : MonoBehaviour {
	
	public Transform Grid;
	private UIGrid GridCPN;
	
	void Start () {
		GridCPN = Grid.GetComponent<UIGrid>();
		LoadBox(SetWhenLogin.c_jd["FoodMarket"].Count);
	}
	
	void LoadBox(int count){
		// Only adds boxes until the grid holds count children, and keeps any existing children.
		// Starting from an empty grid with count 3, it makes Box1 to Box3 showing FoodPic/1 to
		// FoodPic/3, because childCount is read after parenting.
		while(Grid.childCount < count){
			GameObject NewBox = Instantiate(Resources.Load("Foodbox",typeof(GameObject))) as GameObject;
			NewBox.transform.parent = Grid;
			NewBox.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			NewBox.transform.eulerAngles = transform.eulerAngles;
			NewBox.name = "Box" + Grid.childCount;
			NewBox.transform.FindChild("texture").GetComponent<UITexture>().mainTexture = LoadPic(Grid.childCount);
			GridCPN.repositionNow = true;
		}
	}
	
	Texture2D LoadPic(int num){
		return Resources.Load("FoodPic/"+num,typeof(Texture2D)) as Texture2D;
	}
}
