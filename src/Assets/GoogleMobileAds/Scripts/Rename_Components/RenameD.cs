using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class RenameD : MonoBehaviour {

	public enum Components{Transform, Button, Image, Text}
	public Components Component = Components.Button;
	
	public bool Rename;
	public string ChildName = "C";
	
	public bool IncludeRootName = false;
	
	public Button[] BTNS;
	
	public Transform[] TRS;
	
	public Text[] TXTS;
	
	public Image[] IMGS;

	public bool ChangeText;

	void OnEnable () {
		if(Component == Components.Button){
			Button[] allButtons = gameObject.GetComponentsInChildren<Button>();
			BTNS = allButtons;	
		}else if(Component == Components.Image){
			Image[] allImages = gameObject.GetComponentsInChildren<Image>();
			IMGS = allImages;
		}else if(Component == Components.Text){
			Text[] allTexts = gameObject.GetComponentsInChildren<Text>();
			TXTS = allTexts;
		}else if(Component == Components.Transform){
			Transform[] allTransform = gameObject.GetComponentsInChildren<Transform>();
			TRS = allTransform;
		}
	}
	
	void OnDisable () {
		BTNS = new Button[0];
		TRS = new Transform[0];
		IMGS = new Image[0];
		TXTS = new Text[0];
	}
	
	
	void Update () {
		if(Rename && Component == Components.Button){
			for(int i = 0; i < BTNS.Length; i++){
				int tmp = i + 1;
				if(IncludeRootName){
					BTNS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					BTNS[i].gameObject.name = ChildName + tmp;
				}
			}
			Rename = false;
			enabled = false;	
		}else if(Rename && Component == Components.Image){
			for(int i = 0; i < IMGS.Length; i++){
				int tmp = i + 1;
				if(IncludeRootName){
					IMGS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					IMGS[i].gameObject.name = ChildName + tmp;
				}
			}
			Rename = false;
			enabled = false;
		}else if(Rename && Component == Components.Text && !ChangeText){
			for(int i = 0; i < TXTS.Length; i++){
				int tmp = i + 1;
				if(IncludeRootName){
					TXTS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					TXTS[i].gameObject.name = ChildName + tmp;
				}
			}
			Rename = false;
			enabled = false;
		}else if(Rename && Component == Components.Transform){
			for(int i = 0; i < TRS.Length; i++){
				int tmp = i + 1;
				if(IncludeRootName){
					TRS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					TRS[i].gameObject.name = ChildName + tmp;
				}
			}
			Rename = false;
			enabled = false;
		}else if(ChangeText && Rename && Component == Components.Text){
			for(int i = 0; i < TXTS.Length; i++){
				int tmp = i + 1;
				TXTS[i].text = ChildName + tmp;
			}
			
			Rename = false;
			enabled = false;
			
			print("Text Renamed");
		}
	}
}
