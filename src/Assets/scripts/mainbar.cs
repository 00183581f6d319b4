/*
 * Runs the main menu: a settings panel, a ship hangar for browsing, buying and upgrading ships,
 * and a mission picker split into stages. All progress and settings live in PlayerPrefs: "money",
 * "ship_id" (highest ship index bought), "shiplv<id><stat>" upgrade levels, "mission" (count of
 * missions cleared) and the music, sound, graphic, shadow and control settings. Start chooses the
 * ship to show, seeds first-run values, then paints the UI through refresh_mission, refresh_ship
 * and refresh_config. Button handlers change PlayerPrefs and call the matching refresh. Leaving
 * the scene plays reverse tweens on two panels, waits two seconds, then loads the "loading" scene
 * with the target name set on static fields.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class mainbar : MonoBehaviour
{
	public GameObject rating_bar;
	
	
	public UILabel fire_count_uilabel;
	public UILabel missile_count_uilabel;	
	public UILabel air_count_uilabel;
	public UILabel sheild_count_uilabel;
	
	public GameObject cam;
	/// <summary>
	/// Camera x target for each ship, indexed by ship_id, so it needs an entry for every index from
	/// 0 to 8.
	/// </summary>
	public float[]  cam_pos_x;
	
	public UISprite music_spirte;
	public UISprite sound_spirte;
	public UISprite shadow_spirte;
	
	public UILabel graphic_uilabel;
	public UILabel contrl_uilabel;
	
	public UILabel money_uilabel;
	
	public GameObject speed_button;
	public GameObject armor_button;
	public GameObject damage_button;
	public GameObject reload_button;
	
	public GameObject speed_bar;
	public GameObject armor_bar;
	public GameObject reload_bar;
	public GameObject damage_bar;
	public GameObject ship_back_button;
	public GameObject ship_upgrade_button;
	public GameObject ship_upgrade_bar;
	public GameObject ship_buy_button;
	public GameObject ship_lock;
	public GameObject ship_price_bar;
	
	public UILabel ship_name_uilabel;
	public UILabel ship_speed_uilabel;
	public UILabel ship_armor_uilabel;
	public UILabel ship_damage_uilabel;
	public UILabel ship_reload_uilabel;
	
	public UILabel speed_level_uilabel;
	public UILabel armor_level_uilabel;
	public UILabel damage_level_uilabel;
	public UILabel reload_level_uilabel;
	
	public UILabel speed_price_uilabel;
	public UILabel armor_price_uilabel;
	public UILabel damage_price_uilabel;
	public UILabel reload_price_uilabel;
	public UILabel ship_price_uilabel;
	
	/// <summary>
	/// Index of the ship on display, kept in 0..8 by the next and previous buttons; it can point
	/// past the ships the player owns.
	/// </summary>
	public int ship_id;
	/// <summary>
	/// Its di array, indexed by ship_id, supplies the base name, stats, price and weapon counts
	/// shown in the hangar.
	/// </summary>
	public ship_data ship_data;
	
	
	/// <summary>
	/// Mission number within the stage, 1..12, set by a ui_mission_XX handler just before
	/// go_mission reads it.
	/// </summary>
	public int mission;
	/// <summary>
	/// Stage the mission grid shows, 0..5; slot i of stage s is overall mission i + 12*s + 1.
	/// </summary>
	public int stage;
	public GameObject dangban1;
	public GameObject dangban2;
	public GameObject state_bar;
	
	public UILabel mission_stage_uilabel;
	/// <summary>
	/// One percentage label per stage, six in all, filled by refresh_mission.
	/// </summary>
	public UILabel[] stage_complete;
	public GameObject mission_bar;
	/// <summary>
	/// Twelve entries each, one per grid slot; an active lock is what ui_mission_XX checks to
	/// refuse a start.
	/// </summary>
	public GameObject[] mission_lock;
	public GameObject[] mission_complete;
	
	
		
	/// <summary>
	/// Played whenever an action is refused for lack of money or a locked mission.
	/// </summary>
	public AudioClip no_audio;
		
	
	
	
	
	/// <summary>
	/// Shows the ship carried back from a battle if ingame.player_ship_id is set, else the highest
	/// ship bought; ship 0 falls through to PlayerPrefs, which gives the same result when nothing
	/// is bought.
	/// </summary>
	public void  Start (){
	
	if (ingame.player_ship_id != 0)
	ship_id = ingame.player_ship_id;
	else
	ship_id = PlayerPrefs.GetInt("ship_id");
	
	// A stored height of 0 (the GetInt default) marks a first run; the native resolution saved
	// here is the base the graphic settings scale from, and control sensitivity starts at 1.
	if (PlayerPrefs.GetInt("height")==0){
	PlayerPrefs.SetInt("height",Screen.height);
	PlayerPrefs.SetInt("width",Screen.width);
	PlayerPrefs.SetFloat("control",1);
	}
	// Rating 1 is set by ui_go_rating; the next Start grants 5000 money once and moves the flag to
	// 2 so the grant is never repeated.
	if (PlayerPrefs.GetInt("rating")==1){
	PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")+5000);
	PlayerPrefs.SetInt("rating",2);
	}
	// Each refresh reads only PlayerPrefs and fields, so the order among the three is free.
	refresh_mission();
	refresh_ship();
	refresh_config();
	}
	
	public void  Update (){
	// Lerping by deltaTime*5 moves a fixed share of the remaining distance each frame, easing the
	// camera toward the chosen ship; at 60 fps that share is about 0.083.
	float posX = Mathf.Lerp(cam.transform.position.x, cam_pos_x[ship_id],Time.deltaTime*5);
	Vector3 cam_pos = cam.transform.position;
	cam_pos.x = posX;
	cam.transform.position = cam_pos;
	}
	
	/// <summary>
	/// These three open external store pages and change no state.
	/// </summary>
	public  void  ui_ad01 (){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.dragons");
	}
	
	public  void  ui_ad02 (){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.city");
	}
	
	public  void  ui_more_game (){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=examplegames");
	}
	/// <summary>
	/// Setting rating to 1 arms the one-time money reward paid in Start on the next launch.
	/// </summary>
	public  void  ui_go_rating (){
		PlayerPrefs.SetInt("rating",1);
		rating_bar.SetActive(false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.tiger");
	}
	
	/// <summary>
	/// Rating 2 closes the prompt for good without a reward, since ui_next_ship only shows it while
	/// rating is 0.
	/// </summary>
	public  void  ui_no_rating (){
		PlayerPrefs.SetInt("rating",2);
		rating_bar.SetActive(false);
	}
	
	/// <summary>
	/// For music and sound a stored 0 means on, but for shadow 0 means off. Graphic 0, 1 and 2
	/// scale the saved base size by 1, 0.7 and 0.35 in fullscreen; a 1920x1080 base at MID gives
	/// 1344x756. Any other value leaves the label and resolution as they are.
	/// </summary>
	public  void  refresh_config (){
		if(PlayerPrefs.GetInt("music")==0)
			music_spirte.spriteName="on";
		else
			music_spirte.spriteName="off";
		
		if(PlayerPrefs.GetInt("sound")==0)
			sound_spirte.spriteName="on";
		else
			sound_spirte.spriteName="off";
		if (PlayerPrefs.GetInt("graphic")==0){
			graphic_uilabel.text = "HIGH";
			Screen.SetResolution(PlayerPrefs.GetInt("width")*1, PlayerPrefs.GetInt("height")*1, true);
		}
		else if (PlayerPrefs.GetInt("graphic")==1){
			graphic_uilabel.text = "MID";
			Screen.SetResolution((int)(PlayerPrefs.GetInt("width")*0.7f), (int)(PlayerPrefs.GetInt("height")*0.7f), true);
		}
		else if (PlayerPrefs.GetInt("graphic")==2){
			graphic_uilabel.text = "LOW";
			Screen.SetResolution((int)(PlayerPrefs.GetInt("width")*0.35f), (int)(PlayerPrefs.GetInt("height")*0.35f), true);
		}	
		
		if(PlayerPrefs.GetInt("shadow")==0)
			shadow_spirte.spriteName="off";
		else
			shadow_spirte.spriteName="on";
		// Shown with one decimal so float drift from the 0.1 steps stays hidden.
		contrl_uilabel.text = PlayerPrefs.GetFloat("control").ToString("f1");
		

	}
	
	public  void  ui_go_help (){
		StartCoroutine(go_help());
	}
	
	/// <summary>
	/// The reverse tweens close the two panels; the two-second wait lets them finish before the
	/// loading scene takes loading.levelname.
	/// </summary>
	public  IEnumerator  go_help (){
		TweenPosition tween;
		tween = (TweenPosition)dangban1.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)dangban2.GetComponent("TweenPosition");
		tween.PlayReverse();
		yield return new WaitForSeconds (2);
		loading.levelname = "help";
		Application.LoadLevel("loading");
	}
	
	/// <summary>
	/// Same panel close as go_help, then the coroutine quits after two seconds.
	/// </summary>
	public  void  ui_quit (){
		TweenPosition tween;
		tween = (TweenPosition)dangban1.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)dangban2.GetComponent("TweenPosition");
		tween.PlayReverse();
		StartCoroutine(quit());
	}
	
	public  IEnumerator  quit (){
		yield return new WaitForSeconds (2);
		Application.Quit();
	}
	
	/// <summary>
	/// Flips the stored flag; other scenes read it, as the sound flag is read here as a volume of 1
	/// - sound.
	/// </summary>
	public  void  ui_music (){
		if(PlayerPrefs.GetInt("music")==0){
			PlayerPrefs.SetInt("music",1);
			music_spirte.spriteName="off";
		}
		else{
			PlayerPrefs.SetInt("music",0);
			music_spirte.spriteName="on";
		}
	}
	
	public  void  ui_sound (){
		if(PlayerPrefs.GetInt("sound")==0){
			PlayerPrefs.SetInt("sound",1);
			sound_spirte.spriteName="off";
		}
		else{
			PlayerPrefs.SetInt("sound",0);
			sound_spirte.spriteName="on";
		}
	}
	
	/// <summary>
	/// Cycles 0 to 1 to 2 and back to 0, applying the same scales as refresh_config at once.
	/// </summary>
	public  void  ui_graphic (){
		if(PlayerPrefs.GetInt("graphic")==0){
			PlayerPrefs.SetInt("graphic",1);
			Screen.SetResolution((int)(PlayerPrefs.GetInt("width")*0.7f), (int)(PlayerPrefs.GetInt("height")*0.7f), true);
			graphic_uilabel.text="MID";
		}else if(PlayerPrefs.GetInt("graphic")==1){
			PlayerPrefs.SetInt("graphic",2);
			Screen.SetResolution((int)(PlayerPrefs.GetInt("width")*0.35f), (int)(PlayerPrefs.GetInt("height")*0.35f), true);
			graphic_uilabel.text="LOW";
		}else if(PlayerPrefs.GetInt("graphic")==2){
			PlayerPrefs.SetInt("graphic",0);
			Screen.SetResolution(PlayerPrefs.GetInt("width")*1, PlayerPrefs.GetInt("height")*1, true);	
			graphic_uilabel.text="HIGH";
		}
	}
	
	public  void  ui_shadow (){
		if(PlayerPrefs.GetInt("shadow")==0){
			PlayerPrefs.SetInt("shadow",1);
			shadow_spirte.spriteName="on";
		}else{
			PlayerPrefs.SetInt("shadow",0);
			shadow_spirte.spriteName="off";
		}
	}
	
	/// <summary>
	/// Steps up by 0.1 only while below 2, so the value tops out near 2.0.
	/// </summary>
	public  void  ui_control_add (){
		if (PlayerPrefs.GetFloat("control")<2){
			PlayerPrefs.SetFloat("control",PlayerPrefs.GetFloat("control")+0.1f);
			contrl_uilabel.text = PlayerPrefs.GetFloat("control").ToString("f1");	
		}
	}
	/// <summary>
	/// Steps down only while above 0.1, so the value bottoms out near 0.1.
	/// </summary>
	public  void  ui_control_sub (){
		if (PlayerPrefs.GetFloat("control")>0.1f){
			PlayerPrefs.SetFloat("control",PlayerPrefs.GetFloat("control")-0.1f);
			contrl_uilabel.text = PlayerPrefs.GetFloat("control").ToString("f1");	
		}
	}
	
	/// <summary>
	/// Three hangar states: ships at or below the stored ship_id are owned and show upgrades, the
	/// next one is for sale, and any further one shows a lock. Each upgrade level adds 7% of the
	/// base stat, and reload is shown as a subtraction; base armor 1000 at level 3 reads "1000 +
	/// 210".
	/// </summary>
	public  void  refresh_ship (){
		if (ship_id<=PlayerPrefs.GetInt("ship_id")){
			ship_buy_button.SetActive(false);
			ship_upgrade_button.SetActive(true);
			ship_lock.SetActive(false);
			ship_price_bar.SetActive(false);
		}else if(ship_id==PlayerPrefs.GetInt("ship_id")+1){
			ship_buy_button.SetActive(true);
			ship_upgrade_button.SetActive(false);
			ship_lock.SetActive(false);
			ship_price_bar.SetActive(true);
		}else{
			ship_buy_button.SetActive(false);
			ship_upgrade_button.SetActive(false);
			ship_lock.SetActive(true);
			ship_price_bar.SetActive(false);
		}
		
	ship_name_uilabel.text=ship_data.di[ship_id].ship_name;
	ship_speed_uilabel.text=ship_data.di[ship_id].ship_speed.ToString("f1")+" + "+(PlayerPrefs.GetInt("shiplv"+ship_id+"speed")*ship_data.di[ship_id].ship_speed*0.07f).ToString("f1");
	ship_armor_uilabel.text=ship_data.di[ship_id].ship_armor.ToString("f0")+" + "+(PlayerPrefs.GetInt("shiplv"+ship_id+"armor")*ship_data.di[ship_id].ship_armor*0.07f).ToString("f0");
	ship_damage_uilabel.text = ship_data.di[ship_id].ship_damage.ToString("f0")+" + "+(PlayerPrefs.GetInt("shiplv"+ship_id+"damage")*ship_data.di[ship_id].ship_damage*0.07f).ToString("f0");
	ship_reload_uilabel.text = ship_data.di[ship_id].ship_reload.ToString("f1")+" - "+(PlayerPrefs.GetInt("shiplv"+ship_id+"reload")*ship_data.di[ship_id].ship_reload*0.07f).ToString("f1")+" s";
	
	// Ship price shows in every state; ship_price_bar decides whether it is visible.
	ship_price_uilabel.text = ship_data.di[ship_id].ship_price.ToString("f0");
	
	// Stored levels start at 0, so the labels show them one higher.
	speed_level_uilabel.text=(PlayerPrefs.GetInt("shiplv"+ship_id+"speed")+1).ToString("f0");
	
	armor_level_uilabel.text=(PlayerPrefs.GetInt("shiplv"+ship_id+"armor")+1).ToString("f0");
	
	damage_level_uilabel.text=(PlayerPrefs.GetInt("shiplv"+ship_id+"damage")+1).ToString("f0");
	
	reload_level_uilabel.text=(PlayerPrefs.GetInt("shiplv"+ship_id+"reload")+1).ToString("f0");
	
	// Next upgrade costs price * 0.075 * (level + 1); a 20000 ship costs 1500 at level 0 and 4500
	// at level 2. The ui_upgrade_* handlers charge by the same formula.
	speed_price_uilabel.text= (ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"speed")+1)).ToString("f0");
	
	armor_price_uilabel.text=(ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"armor")+1)).ToString("f0");
	
	damage_price_uilabel.text=(ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"damage")+1)).ToString("f0");
	
	reload_price_uilabel.text=(ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"reload")+1)).ToString("f0");
	
	float speed_data;
	// Bar lengths divide the upgraded stat by fixed divisors; speed first subtracts 2, and reload
	// is inverted so a shorter reload gives a longer bar, e.g. reload 5 at level 0 gives (10.1 -
	// 5) / 10.1, about 0.505.
	speed_data=(ship_data.di[ship_id].ship_speed+PlayerPrefs.GetInt("shiplv"+ship_id+"speed")*ship_data.di[ship_id].ship_speed*0.07f-2)/8.1f;
	
	float armor_data;
	armor_data=(ship_data.di[ship_id].ship_armor+PlayerPrefs.GetInt("shiplv"+ship_id+"armor")*ship_data.di[ship_id].ship_armor*0.07f)/30000.1f;
	
	float damage_data;
	damage_data=(ship_data.di[ship_id].ship_damage+PlayerPrefs.GetInt("shiplv"+ship_id+"damage")*ship_data.di[ship_id].ship_damage*0.07f)/700.1f;
	
	float reload_data;	
	reload_data=(10.1f-(ship_data.di[ship_id].ship_reload-PlayerPrefs.GetInt("shiplv"+ship_id+"reload")*ship_data.di[ship_id].ship_reload*0.07f))/10.1f;
	
	
	// localScale is a struct property, so each bar copies it, sets x, and assigns it back.
	Vector3 bar_scale = speed_bar.transform.localScale;
	bar_scale.x=speed_data;
	speed_bar.transform.localScale = bar_scale;
	bar_scale = armor_bar.transform.localScale;
	bar_scale.x=armor_data;
	armor_bar.transform.localScale = bar_scale;
	bar_scale = damage_bar.transform.localScale;
	bar_scale.x=damage_data;	
	damage_bar.transform.localScale = bar_scale;
	bar_scale = reload_bar.transform.localScale;
	bar_scale.x=reload_data;
	reload_bar.transform.localScale = bar_scale;
	
	// Money is refreshed here, so every buy or upgrade shows the new balance.
	money_uilabel.text = PlayerPrefs.GetInt("money").ToString();
	fire_count_uilabel.text = "* "+ship_data.di[ship_id].ship_fire_count;
	missile_count_uilabel.text = "* "+ship_data.di[ship_id].ship_missile_count;
	air_count_uilabel.text = "* "+ship_data.di[ship_id].ship_aircraft_count;
	sheild_count_uilabel.text = "* "+ship_data.di[ship_id].ship_sheild_count;
	
	// Level 5 is the cap: the upgrade button hides there, so the label shows at most 6.
	if (PlayerPrefs.GetInt("shiplv"+ship_id+"speed")>=5)
		speed_button.SetActive(false);
	else
		speed_button.SetActive(true);
		
	if (PlayerPrefs.GetInt("shiplv"+ship_id+"armor")>=5)
		armor_button.SetActive(false);
	else
		armor_button.SetActive(true);
		
	if (PlayerPrefs.GetInt("shiplv"+ship_id+"damage")>=5)
		damage_button.SetActive(false);
	else
		damage_button.SetActive(true);
		
	if (PlayerPrefs.GetInt("shiplv"+ship_id+"reload")>=5)
		reload_button.SetActive(false);
	else
		reload_button.SetActive(true);
	}
	
	/// <summary>
	/// Checks money against the price formula, stores the balance cut to int, raises the level by
	/// one and repaints. If funds are short it plays no_audio at volume 1 - sound, which is silent
	/// when sound is 1.
	/// </summary>
	public  void  ui_upgrade_speed (){
		if (PlayerPrefs.GetInt("money")>=ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"speed")+1)){
			PlayerPrefs.SetInt("money",(int)(PlayerPrefs.GetInt("money")-ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"speed")+1)));
			print(PlayerPrefs.GetInt("money")+ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"speed")+1));
			PlayerPrefs.SetInt("shiplv"+ship_id+"speed",PlayerPrefs.GetInt("shiplv"+ship_id+"speed")+1);
			refresh_ship();
		}else{
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
		}
	}
	
	/// <summary>
	/// Same check, charge and repaint as ui_upgrade_speed, for the armor level.
	/// </summary>
	public  void  ui_upgrade_armor (){
		if (PlayerPrefs.GetInt("money")>=ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"armor")+1)){
			PlayerPrefs.SetInt("money",(int)(PlayerPrefs.GetInt("money")-ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"armor")+1)));
			PlayerPrefs.SetInt("shiplv"+ship_id+"armor",PlayerPrefs.GetInt("shiplv"+ship_id+"armor")+1);
			refresh_ship();
		}else{
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
		}
	}
	
	/// <summary>
	/// Same pattern for the damage level.
	/// </summary>
	public  void  ui_upgrade_damage (){
		if (PlayerPrefs.GetInt("money")>=ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"damage")+1)){
			PlayerPrefs.SetInt("money",(int)(PlayerPrefs.GetInt("money")-ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"damage")+1)));
			PlayerPrefs.SetInt("shiplv"+ship_id+"damage",PlayerPrefs.GetInt("shiplv"+ship_id+"damage")+1);
			refresh_ship();
		}else{
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
		}
	}
	
	/// <summary>
	/// Same pattern for the reload level; each level shortens the shown reload by 7% of base.
	/// </summary>
	public  void  ui_upgrade_reload (){
		if (PlayerPrefs.GetInt("money")>=ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"reload")+1)){
			PlayerPrefs.SetInt("money",(int)(PlayerPrefs.GetInt("money")-ship_data.di[ship_id].ship_price*0.075f*(PlayerPrefs.GetInt("shiplv"+ship_id+"reload")+1)));
			PlayerPrefs.SetInt("shiplv"+ship_id+"reload",PlayerPrefs.GetInt("shiplv"+ship_id+"reload")+1);
			refresh_ship();
		}else{
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
		}
	}
	
	/// <summary>
	/// Clamped to 0..8. The rating prompt shows only while rating is still 0 and at least four
	/// missions are cleared.
	/// </summary>
	public  void  ui_next_ship (){
		ship_id++;
		if (ship_id>8)
			ship_id = 8;
		refresh_ship();
		if (PlayerPrefs.GetInt("rating")==0)
			if (PlayerPrefs.GetInt("mission")>=4)
				rating_bar.SetActive(true);
	}
	
	public  void  ui_previouse_ship (){
		ship_id--;
		if (ship_id<0)
			ship_id = 0;
		refresh_ship();
	}
	
	/// <summary>
	/// The buy button shows only when ship_id is one above the stored index, so saving ship_id
	/// marks this ship and all lower ones as owned.
	/// </summary>
	public  void  ui_buy_ship (){
		if (PlayerPrefs.GetInt("money")>=ship_data.di[ship_id].ship_price){
			PlayerPrefs.SetInt("ship_id",ship_id);
			PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")-ship_data.di[ship_id].ship_price);
			refresh_ship();
		}else
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
	}
	
	/// <summary>
	/// Returns from a locked or for-sale ship to the highest owned one; owned ships stay put.
	/// </summary>
	public  void  ui_ship_back (){
		if (ship_id>PlayerPrefs.GetInt("ship_id"))
		ship_id=PlayerPrefs.GetInt("ship_id");
		refresh_ship();
	}
	
	/// <summary>
	/// A slot is complete when the cleared count reaches its overall number, and unlocked when the
	/// count reaches one less, so only the next mission opens. With mission = 14 on stage 1, slots
	/// 0 and 1 are complete, slot 2 is open and slot 3 is locked.
	/// </summary>
	public  void  refresh_mission (){
		mission_stage_uilabel.text = "STAGE 0"+(stage+1);
		for (int i = 0; i < 12; i++){
			if (PlayerPrefs.GetInt("mission") >= i+stage*12+1){
				mission_complete[i].SetActive(true);
			}
			else{
				mission_complete[i].SetActive(false);
			}
			if (PlayerPrefs.GetInt("mission") >= i+stage*12){
				mission_lock[i].SetActive(false);
			}
			else{
				mission_lock[i].SetActive(true);
			}	
		}
		for (int i = 0; i < 6; i++){
			// Each stage shows the share of its twelve missions cleared, clamped to 0..12; mission
			// = 18 gives 100.00 %, 50.00 % and 0.00 % for the first three stages.
			float value = Mathf.Clamp(PlayerPrefs.GetInt("mission")-12*i,0,12);
			value = value/12*100;
			stage_complete[i].text = value.ToString("f2")+" %";
			
		}
	}
	
	/// <summary>
	/// Hands stage, mission and ship to the battle through static ingame fields; player_ship_id
	/// also lets Start show the same ship on return.
	/// </summary>
	public  IEnumerator  go_mission (){
		TweenPosition tween;
		tween = (TweenPosition)dangban1.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)dangban2.GetComponent("TweenPosition");
		tween.PlayReverse();
		ingame.is_mission = true;
		ingame.cur_stage = stage;
		ingame.cur_mission = mission;
		ingame.player_ship_id = ship_id;
		
		// The two-second wait lets the panel tweens finish before the loading scene opens the
		// battlefield.
		yield return new WaitForSeconds (2);
		loading.levelname = "battlefield";
		Application.LoadLevel("loading");
	}
	
	/// <summary>
	/// Each stage button sets stage and redraws the grid; slot buttons then act on that stage.
	/// </summary>
	public  void  ui_stage_01 (){
		stage = 0;
		refresh_mission();
	}
	public  void  ui_stage_02 (){
		stage = 1;
		refresh_mission();
	}
	public  void  ui_stage_03 (){
		stage = 2;
		refresh_mission();
	}
	public  void  ui_stage_04 (){
		stage = 3;
		refresh_mission();
	}
	public  void  ui_stage_05 (){
		stage = 4;
		refresh_mission();
	}
	public  void  ui_stage_06 (){
		stage = 5;
		refresh_mission();
	}
	/// <summary>
	/// Lock state comes from the last refresh_mission. An unlocked slot closes mission_bar and
	/// state_bar, sets mission to the slot number, and starts go_mission.
	/// </summary>
	public  void  ui_mission_01 (){
		if (mission_lock[0].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 1;
		StartCoroutine(go_mission());
	}
	/// <summary>
	/// This and the later slot handlers repeat ui_mission_01 with slot index n - 1 and mission n.
	/// </summary>
	public  void  ui_mission_02 (){
		if (mission_lock[1].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 2;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_03 (){
		if (mission_lock[2].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 3;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_04 (){
		if (mission_lock[3].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 4;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_05 (){
		if (mission_lock[4].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 5;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_06 (){
		if (mission_lock[5].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 6;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_07 (){
		if (mission_lock[6].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 7;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_08 (){
		if (mission_lock[7].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 8;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_09 (){
		if (mission_lock[8].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 9;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_10 (){
		if (mission_lock[9].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 10;
		StartCoroutine(go_mission());
	}
	public  void  ui_mission_11 (){
		if (mission_lock[10].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 11;
		StartCoroutine(go_mission());
	}
	/// <summary>
	/// Last slot of the stage; the index 11 makes mission_lock and mission_complete need twelve
	/// entries.
	/// </summary>
	public  void  ui_mission_12 (){
		if (mission_lock[11].activeSelf){
			AudioSource.PlayClipAtPoint(no_audio,Vector3.zero,1-PlayerPrefs.GetInt("sound"));
			return;
		}
		TweenPosition tween;
		tween = (TweenPosition)mission_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		tween = (TweenPosition)state_bar.GetComponent("TweenPosition");
		tween.PlayReverse();
		mission = 12;
		StartCoroutine(go_mission());
	}

}
