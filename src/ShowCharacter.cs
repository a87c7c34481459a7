/*
 * Shows the selected hero in its selected cloth, loading the picture from ChaShowPic/hero/cloth on
 * Start and again on each click. Each click also asks GuestModeSetMyScore to set the score.
 */
using UnityEngine;

public class ShowCharacter : MonoBehaviour {
	
	public Transform ChaPic;
		
	private UITexture ChaTex;

	void Awake(){
		ChaTex = ChaPic.GetComponent<UITexture>();
	}
	
	void Start(){
		ShowCharacterPic();
	}

	private Texture2D LoadPic(string path){
		return Resources.Load(path,typeof(Texture2D)) as Texture2D;
	}
	
	private void ShowCharacterPic(){
		ChaTex.mainTexture = LoadPic("ChaShowPic/" + MarketItem.ChaChoice + "/" + MarketItem.ClothChoice);
		ChaTex.MakePixelPerfect();
		ChaTex.transform.localScale = new Vector3(1.8f,1.8f,1.8f);
		
	}
	
	private void OnClick(){
		ShowCharacterPic();
		
		GuestModeSetMyScore.GetSingle().SetMyScore();
		
	}
	
}
