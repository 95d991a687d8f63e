/*
 * Runs in edit mode too: when Rename is ticked, it renames every collected Button, Image, Text or
 * Transform under this object in one pass, or with ChangeText rewrites Text contents, then clears
 * the flag and disables itself. OnEnable collects the chosen kind, including any on this object
 * itself, and OnDisable empties all arrays, so re-enabling the component collects again and allows
 * another run.
 */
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
			BTNS = gameObject.GetComponentsInChildren<Button>();
		}else if(Component == Components.Image){
			IMGS = gameObject.GetComponentsInChildren<Image>();
		}else if(Component == Components.Text){
			TXTS = gameObject.GetComponentsInChildren<Text>();
		}else if(Component == Components.Transform){
			TRS = gameObject.GetComponentsInChildren<Transform>();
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
				if(IncludeRootName){
					// With the root name, indices start at 0, e.g. root Panel and ChildName C give
					// PanelC0; without it, numbering starts at 1, giving C1.
					BTNS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					BTNS[i].gameObject.name = ChildName + (i + 1);
				}
			}
			Rename = false;
			enabled = false;	
		}else if(Rename && Component == Components.Image){
			for(int i = 0; i < IMGS.Length; i++){
				if(IncludeRootName){
					IMGS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					IMGS[i].gameObject.name = ChildName + (i + 1);
				}
			}
			Rename = false;
			enabled = false;
		}else if(Rename && Component == Components.Text && !ChangeText){
			for(int i = 0; i < TXTS.Length; i++){
				if(IncludeRootName){
					TXTS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					TXTS[i].gameObject.name = ChildName + (i + 1);
				}
			}
			Rename = false;
			enabled = false;
		}else if(Rename && Component == Components.Transform){
			for(int i = 0; i < TRS.Length; i++){
				if(IncludeRootName){
					TRS[i].gameObject.name = gameObject.name + ChildName + i;
				}else{
					TRS[i].gameObject.name = ChildName + (i + 1);
				}
			}
			Rename = false;
			enabled = false;
		}else if(ChangeText && Rename && Component == Components.Text){
			for(int i = 0; i < TXTS.Length; i++){
				TXTS[i].text = ChildName + (i + 1);
			}
			
			Rename = false;
			enabled = false;
			
			print("Text Renamed");
		}
	}
}
