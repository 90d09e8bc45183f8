/*
 * Tracks, in static flags shared with other scripts, which parts of the skateboard are inside a
 * strip trigger. Enter and stay set a flag and record this strip, and exit clears the flag. The
 * wheel and body colliders map straight to w1, w2 and body. The numbered body, border, head and
 * side pieces map to nose or tail through CheckArea.
 */
using UnityEngine;

//The script checks if the skateboard is on the strip
public class strip_check : MonoBehaviour {
	public static bool on=false;
	public static bool w1,w2,body,nose,tail;//if front of wheels are crossing the strip,if the middle of skateboard is crossing the strip,if nose/tail is touching the strip 
	public static GameObject strip;
	private string 
		name_wheel1="wheel1",
		name_wheel2="wheel2",
		name_body="body",
		
		name_body2="body2",
		name_body3="body3",//trigger body
		
		name_body4="body4",
		name_body5="body5",//trigger body
		
		name_border1="border1",
		name_border2="border2",
		name_border3="border3",
		name_border4="border4",
		name_border5="border5",
		name_border6="border6",
		
		name_border7="border7",
		name_border8="border8",
		name_border9="border9",
		name_border10="border10",
		name_border11="border11",
		name_border12="border12",
	
		name_head1="head1",
		name_head2="head2",
	
		name_side1="side1",
		name_side2="side2";//trigger round head and side
	
	void OnTriggerEnter(Collider collider){
		on=true;
		strip=gameObject;
		if(collider.name==name_wheel1){w1=true;return;}
		if(collider.name==name_wheel2){w2=true;return;}
		if(collider.name==name_body){body=true;return;}
		
		CheckArea(collider,true);		
	}
	
	void OnTriggerStay(Collider collider){
		on=true;
		strip=gameObject;
		if(collider.name==name_wheel1){w1=true;return;}
		if(collider.name==name_wheel2){w2=true;return;}
		if(collider.name==name_body){body=true;return;}
		
		CheckArea(collider,true);
	}
	
	void OnTriggerExit(Collider collider){
		// Any collider leaving clears on, even while other parts are still inside, and strip keeps
		// pointing at the last strip entered.
		on=false;
		if(collider.name==name_wheel1){w1=false;return;}
		if(collider.name==name_wheel2){w2=false;return;}
		if(collider.name==name_body){body=false;return;}
		
		CheckArea(collider,false);
	}
	
	void CheckArea(Collider obj,bool states){
		if(obj.name==name_body2||obj.name==name_body3
		||obj.name==name_border1||obj.name==name_border2||obj.name==name_border3
		||obj.name==name_border4||obj.name==name_border5||obj.name==name_border6
		||obj.name==name_side1||obj.name==name_head1){
			// The first group counts as the nose when myCamera.follow_behind is true and as the
			// tail otherwise; the second group is the reverse. Names in neither group change no
			// flag.
			if(myCamera.follow_behind){nose=states;}else{tail=states;}
		}
		else
		if(obj.name==name_body4||obj.name==name_body5
		||obj.name==name_border7||obj.name==name_border8||obj.name==name_border9
		||obj.name==name_border10||obj.name==name_border11||obj.name==name_border12
		||obj.name==name_side2||obj.name==name_head2){
			if(myCamera.follow_behind){tail=states;}else{nose=states;}
		}
	}
}
