/*
 * Drives a runner character through a CharacterController: Zapocni places it at the start of the
 * current level, and kreni or kreniSlow sets it moving, after which FixedUpdate pushes it along
 * its facing on every physics step. Trigger markers store a pending turn or jump in lokacija and
 * oznaka. A Tap, or the trigger itself when auto is set, raises akcija, and the next FixedUpdate
 * applies that action. Coins and checkpoints update the static ManagerPlatformer state and the HUD
 * texts. Falling below y 0 runs resetuj, which fades out, restores markers and coins, and calls
 * Zapocni again, while aktivan gates input and movement throughout.
 */
using UnityEngine;
using System.Collections;

public class kontroler : MonoBehaviour {
	public float speed = 6.0f;
	/// <summary>
	/// Animation state: 0 when grounded, 1 when ver is non-zero, 2 on jump takeoff, and only 1
	/// selects the run animation and step sound.
	/// </summary>
	public int statePl;
	public bool kontra;
	public float jumpSpeed = 8.0f;
	public int igrac;

	public AudioSource soundSteps;
	public AudioSource soundJump;
	public AudioSource soundCP;
	public AudioSource soundGO;
	

	public float gravity = 20.0f;
	public float rotateSpeed= 3.0f;
	public int brojacIstorije=0;
	private Vector3 moveDirection = Vector3.zero;
	
	public UnityScript.Lang.Array istorija1 = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array istorija2 = new UnityScript.Lang.Array();
	public int pozicija =0;
	public bool backward;
	public bool auto;
	public bool jumping;
	/// <summary>
	/// Jump step counter: set to 13 on takeoff and counted down while rising, then counted up while
	/// falling, and its value scales the vertical move of each step.
	/// </summary>
	public int maxHeight=1;
	/// <summary>
	/// Set once the rising phase has run out (maxHeight reached 0), which switches the vertical
	/// move to downward.
	/// </summary>
	public bool pada =true;

	public float hor;
	public float ver=0;
	public float brzinskiKoef;
	public bool zvuk;
	public bool jum;
	public bool timeswap;
	public CharacterController controller;
	public int stanje=0;
	/// <summary>
	/// Speed restored on landing, since a jump overrides speed with 3.2.
	/// </summary>
	public float staraBrzina;
	public bool PlayedJumpAnim = false;

	public ArrayList udarac = new System.Collections.ArrayList();
	public ArrayList inventory = new System.Collections.ArrayList();
	public bool actBtn;
	public ArrayList kolizija = new System.Collections.ArrayList();
	public GameObject caption;
	public bool aktivan =true;

	public bool jumper = false;

	public string izabranNivo;
	public GUIText koini;
	public GUIText lvl;
	public Color staraBoja;
	public GameObject parti;
	public GameObject naPlatformi;

	/// <summary>
	/// Current level number, which also fixes the spawn z and the speed bonus.
	/// </summary>
	public int cp=0;

	/// <summary>
	/// Pending action flag, set by Tap or by an auto trigger and consumed by the next FixedUpdate.
	/// </summary>
	public bool akcija = false;

	public GameObject oznaka;

	/// <summary>
	/// Set while resetuj is pending, so falling below y 0 starts only one reset.
	/// </summary>
	public bool muerto = false;

	public string lokacija; 

	public bool spremna;

	/// <summary>
	/// dajStanje runs first because Zapocni reads ManagerPlatformer's pozicija, coinsCollected and
	/// nivoOsvojen.
	/// </summary>
	public void Start () {
       ManagerPlatformer.dajStanje();
      
	   Zapocni();
	    }

	/// <summary>
	/// Looks the object up by name twice, so a missing name throws on the first Find.
	/// </summary>
	private void pomeriPoY(string ime, float visina)
	{
		Vector3 polozaj = GameObject.Find(ime).transform.position;
		polozaj.y = visina;
		GameObject.Find(ime).transform.position = polozaj;
	}

	public void Zapocni(){

		auto=false;
		muerto = false;
		speed=4;
		brzinskiKoef=50;
		akcija = false;
		oznaka = null;
		lokacija = "";

		staraBrzina=speed ;

		// The position stored by resetuj decides the height of tabla: with y of 0 it goes to 50,
		// otherwise to 1.
		if(ManagerPlatformer.pozicija.y!=0)
			GameObject.Find("tabla").transform.position=new Vector3(ManagerPlatformer.pozicija.x, 1 ,ManagerPlatformer.pozicija.z);
		else
			GameObject.Find("tabla").transform.position=new Vector3(ManagerPlatformer.pozicija.x, 50,ManagerPlatformer.pozicija.z);

		koini.text=ManagerPlatformer.coinsCollected.ToString();
		cp = ManagerPlatformer.nivoOsvojen;
		lvl.text="Level:"+cp;
		
		// Levels are spaced 22 units apart along z, for example cp 3 gives z = 2*22-1 = 43.
		transform.position=new Vector3(0, 1.27f, (cp-1)*22-1);
		
		
		Quaternion pocetnaRotacija = transform.rotation;
		Vector3 pocetniUglovi = pocetnaRotacija.eulerAngles;
		// Facing yaw 0 keeps ver positive after the sign check in FixedUpdate.
		pocetniUglovi.y = 0;
		pocetnaRotacija.eulerAngles = pocetniUglovi;
		transform.rotation = pocetnaRotacija;
		Camera.main.transform.position=transform.position+new Vector3(1,1,3);
		Camera.main.transform.LookAt(transform);
		if(cp!=1)
		    Destroy(GameObject.Find("instruction"));
		if ( cp > 35 )
		    Camera.main.GetComponent<follower>().visina = 4;
		// The 100 and 1000 thresholds match the coin costs deducted by kreniSlow and skipLvl, and
		// their objects are raised to height 50 when the player can't afford them.
		if(ManagerPlatformer.coinsCollected<100)
			pomeriPoY("starterSlow", 50);
		if(ManagerPlatformer.coinsCollected<1000)
			pomeriPoY("skipLvl", 50);
		
		// Only player 1 plays sounds, and every Play or Stop call checks zvuk.
		if(igrac==1)
			zvuk=true;
		else
			zvuk=false;

		Camera.main.GetComponent<follower>().promeniBoju();
		
	 	PlayedJumpAnim = false;
		controller = GetComponent<CharacterController>();
			GetComponent<Animation>().Play("stoj",PlayMode.StopAll);
				statePl=0;
			Animation anim = GetComponent<Animation>();
		
			 foreach ( AnimationState state in anim)
			 {
			 	state.speed = 5;
			 	state.time = 0;
			}
		// ver stays 0 until kreni or kreniSlow runs, so the player stands still after a reset.
		ver=0;
    }
	
	
	/// <summary>
	/// Spends 1000 coins, marks the current level as won, then rereads nivoOsvojen and respawns at
	/// that level's z.
	/// </summary>
	public void skipLvl()
	{
			ManagerPlatformer.coinsCollected=ManagerPlatformer.coinsCollected-1000;
			ManagerPlatformer.zabeleziDijamante();
			koini.text=ManagerPlatformer.coinsCollected.ToString();
			ManagerPlatformer.osvojioNivo(cp);
			
			Camera.main.GetComponent<follower>().promeniBoju();
			

		pomeriPoY("starterSlow", -50);
		pomeriPoY("skipLvl", -50);

		cp = ManagerPlatformer.nivoOsvojen;
		if ( cp > 35 )
		    Camera.main.GetComponent<follower>().visina = 4;

		lvl.text="Level:"+cp;
				
		transform.position=new Vector3(0, 1.27f, (cp-1)*22-1);
		Camera.main.transform.position=transform.position+new Vector3(1,1,3);
		Camera.main.transform.LookAt(transform);
		
	}
	
	/// <summary>
	/// The 1 second wait delays the run start after the camera follow is switched on.
	/// </summary>
	public IEnumerator kreni()
	{
		Camera.main.GetComponent<follower>().aktivan1=true;
		pomeriPoY("starter", -50);
		pomeriPoY("starterSlow", -50);
		pomeriPoY("skipLvl", -50);
		yield return new WaitForSeconds(1);	

		aktivan=true;
		
		// cp is an int but brzinskiKoef is a float, so the division keeps fractions: cp 25 gives 4
		// + 25/50 = 4.5.
		speed=4+cp/brzinskiKoef;
		staraBrzina=speed ;
		ver=1;
	}
	
	
	
	public IEnumerator kreniSlow()
	{
		pomeriPoY("starter", -50);
		pomeriPoY("starterSlow", -50);
		pomeriPoY("skipLvl", -50);
		Camera.main.GetComponent<follower>().aktivan1=true;
		yield return new WaitForSeconds(1);	
		
		aktivan=true;
		
		// Same as kreni but 2 units slower and with animations at speed 4, and it costs 100 coins.
		speed=2+cp/brzinskiKoef;
		staraBrzina=speed ;
		ver=1;
				
		Animation anim = GetComponent<Animation>();
		foreach ( AnimationState state in anim)
		{
		 	state.speed = 4;
		 	state.time = 0;
		}
		ManagerPlatformer.coinsCollected-=100;
		ManagerPlatformer.zabeleziDijamante();
		koini.text=ManagerPlatformer.coinsCollected.ToString();
		
	}
	
	/// <summary>
	/// Lifts the coin to y 4 over 0.5 s with easeOutQuad.
	/// </summary>
	public void collectCoin( GameObject coin)
	{
		
		iTween.MoveTo(coin.gameObject, iTween.Hash("position", new Vector3(coin.transform.position.x,4,coin.transform.position.z),"easetype", iTween.EaseType.easeOutQuad,"time",0.5f));
	}

	/// <summary>
	/// As an IEnumerator, Unity runs this trigger as a coroutine, so the waits inside delay only
	/// this handler.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider col)
	{
		if(aktivan)
		{
				
			
			if(col.CompareTag("coin"))
			{
				iTween.MoveTo(col.gameObject, iTween.Hash("position", new Vector3(col.gameObject.transform.position.x,10,col.gameObject.transform.position.z),"easetype", iTween.EaseType.easeOutQuad,"time",0.9f));
				// cp/10 is integer division, so the reward grows by one coin every ten levels: cp
				// 25 gives 1 + 2 = 3.
				ManagerPlatformer.coinsCollected+=(int)(1+Mathf.Floor(cp/10));
				koini.text=ManagerPlatformer.coinsCollected.ToString();
			}
			else if(col.CompareTag("cp"))
			{
				// The checkpoint object's name is parsed as its level number.
				if(UnityScript.Lang.UnityBuiltins.parseInt(col.gameObject.name)>34)
		    		Camera.main.GetComponent<follower>().visina = 4;

				ManagerPlatformer.osvojioNivo(UnityScript.Lang.UnityBuiltins.parseInt(col.gameObject.name));
				
				Camera.main.GetComponent<follower>().promeniBoju();

				soundCP.Play();

				Animation anim = GetComponent<Animation>();

				parti.transform.position = transform.position;
				parti.GetComponent<ParticleSystem>().Play();
				foreach ( AnimationState state in anim)
				{
			 		state.speed = 5;
				}
				col.gameObject.GetComponent<Renderer>().material.color=Color.cyan;
				// Speed follows the next level: checkpoint 9 gives 4 + 10/50 = 4.2.
				speed=4+(UnityScript.Lang.UnityBuiltins.parseInt(col.gameObject.name)+1)/brzinskiKoef;
				staraBrzina=speed ;
				lvl.text="Level:"+ManagerPlatformer.nivoOsvojen;
				
				// Input and movement pause for 0.2 s while the player slides sideways to the
				// checkpoint's x.
				aktivan=false;
				iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(col.gameObject.transform.position.x,transform.position.y,transform.position.z),"easetype", iTween.EaseType.easeOutQuad,"time",0.2f));
				
				yield return new WaitForSeconds(0.2f);
				aktivan=true;
				
				
			}
			else if(col.CompareTag("left")|| col.CompareTag("right")
			|| col.CompareTag("jump") || col.CompareTag("jumpright")
			|| col.CompareTag("jumpleft"))
			{
				
				// The tag and object stay stored after the trigger is left, and a Tap uses
				// whatever was stored last.
				lokacija = col.gameObject.tag;
				oznaka = col.gameObject;

				if(auto)
				{
					// In auto mode the action fires by itself 0.05 s after entering the marker.
					yield return new WaitForSeconds(0.05f);
					akcija=true;
				}

			}
			else if(col.CompareTag("finale"))
			{
				GetComponent<Animation>().CrossFade("stoj");
				Camera.main.GetComponent<follower>().aktivan1=false;
				aktivan=false;
				yield return new WaitForSeconds(1);
				GameObject.Find("fader").GetComponent<fader>().pali=true;
				yield return new WaitForSeconds(1);
				// Two seconds after reaching the finale, scene 0 is loaded.
				Application.LoadLevel(0);	
			}
		}
		
	}
	
	public void Tap()
	{
		if(aktivan)
		 akcija=true;
		
		
	}
	 
	public IEnumerator resetuj()
	{
		ManagerPlatformer.zabeleziDijamante();
		soundGO.Play();
		GetComponent<Animation>().CrossFade("stoj");
		if(soundSteps!=null && soundSteps.isPlaying && zvuk)
			soundSteps.Stop();
		
		// This position is what Zapocni later reads to place tabla.
		ManagerPlatformer.pozicija=transform.position;
		Camera.main.GetComponent<follower>().aktivan1=false;
		GameObject.Find("fader").GetComponent<fader>().pali=true;
		yield return new WaitForSeconds(1);
		// oznaciSkretanje runs after the one-second fade, so the marker colours and coin heights
		// are restored before Zapocni.
		oznaciSkretanje();
		muerto=false;
		pomeriPoY("starter", 0.2f);
		pomeriPoY("starterSlow", 0.2f);
		pomeriPoY("skipLvl", 0.2f);
		
		Zapocni();

		GameObject.Find("fader").GetComponent<fader>().gasi=true;
		// The counter requests an ad at 0 and shows one above 3, then goes to -1 and the increment
		// brings it back to 0. Starting from 0, resets 1 to 5 see 0,1,2,3,4, so the fifth reset
		// shows an ad and the sixth requests again.
		if(ManagerPlatformer.brojacReklama == 0)
		{
		    GameObject.Find("reklama").SendMessage("zatraziAd");
		}
		if(ManagerPlatformer.brojacReklama > 3 )
		{
			ManagerPlatformer.brojacReklama = -1;
			GameObject.Find("reklama").SendMessage("showAd");
		}


		ManagerPlatformer.brojacReklama++;
	}
	
	
	/// <summary>
	/// Sets every turn, jump and checkpoint marker back to white (they were painted green or cyan
	/// when used) and drops every coin back to y 0.7 after the trigger lifted it.
	/// </summary>
	public void oznaciSkretanje()
	{
		GameObject[] svaVrata= GameObject.FindGameObjectsWithTag("left");
		
		for( int i=0;i<svaVrata.Length; i++)
		{	
			svaVrata[i].GetComponent<Renderer>().material.color=Color.white;
		}
		

		svaVrata=null;
		svaVrata= GameObject.FindGameObjectsWithTag("right");
		for( int j=0;j<svaVrata.Length; j++)
		{	
			svaVrata[j].GetComponent<Renderer>().material.color=Color.white;
		}

		svaVrata=null;
		svaVrata= GameObject.FindGameObjectsWithTag("jump");
		for( int k=0;k<svaVrata.Length; k++)
		{	
			svaVrata[k].GetComponent<Renderer>().material.color=Color.white;
		}

		svaVrata=null;
		svaVrata= GameObject.FindGameObjectsWithTag("jumpright");
		for( int l=0;l<svaVrata.Length; l++)
		{	
			svaVrata[l].GetComponent<Renderer>().material.color=Color.white;
		}

		svaVrata=null;
		svaVrata= GameObject.FindGameObjectsWithTag("jumpleft");
		for( int m=0;m<svaVrata.Length; m++)
		{	
			svaVrata[m].GetComponent<Renderer>().material.color=Color.white;
		}
		svaVrata=null;
		svaVrata= GameObject.FindGameObjectsWithTag("cp");
		for( int n=0;n<svaVrata.Length; n++)
		{	
			svaVrata[n].GetComponent<Renderer>().material.color=Color.white;
		}

		svaVrata=null;
		svaVrata= GameObject.FindGameObjectsWithTag("coin");
		for( int o=0;o<svaVrata.Length; o++)
		{	
			Vector3 polozajNovcica = svaVrata[o].transform.position;
			polozajNovcica.y=0.7f;
			svaVrata[o].transform.position = polozajNovcica;
		}
		
	}
	
	
	public void FixedUpdate()
	{
		
		// Dropping below y 0 counts as death, and the muerto flag keeps later steps from starting
		// more resets.
		if(transform.position.y<0 && !muerto)
		{
			aktivan=false;
			muerto=true;
			StartCoroutine(resetuj ());
		}
		
		if(aktivan==true)
		{
			if(akcija==true)
			{
				if(lokacija == "jump")
			 	{
			 		ver=1;
			 		jum= true;
			 		
			 	}
			 	else if(lokacija=="right")
			 	{
			 		ver=1;
			 		// Right-type markers add 90 degrees of yaw and left-type markers subtract 90.
			 		float skreni=transform.rotation.eulerAngles.y+90;
			 		Quaternion rotacija = transform.rotation;
			 		Vector3 uglovi = rotacija.eulerAngles;
			 		uglovi.y=skreni;
			 		rotacija.eulerAngles = uglovi;
			 		transform.rotation= rotacija;
			 	}
			 	else if(lokacija=="left")
			 	{
			 		ver=1;
			 		float skreni1=transform.rotation.eulerAngles.y-90;
			 		Quaternion rotacija1 = transform.rotation;
			 		Vector3 uglovi1 = rotacija1.eulerAngles;
			 		uglovi1.y=skreni1;
			 		rotacija1.eulerAngles = uglovi1;
			 		transform.rotation= rotacija1;
			 	}
			 	else if(lokacija== "jumpright")
			 	{
			 		ver=1;
			 		float skreni2=transform.rotation.eulerAngles.y+90;
			 		Quaternion rotacija2 = transform.rotation;
			 		Vector3 uglovi2 = rotacija2.eulerAngles;
			 		uglovi2.y=skreni2;
			 		rotacija2.eulerAngles = uglovi2;
			 		transform.rotation= rotacija2;
			 		jum= true;
			 	}
			 	else if (lokacija== "jumpleft")
			 	{
			 		ver=1;
			 		float skreni3=transform.rotation.eulerAngles.y-90;
			 		Quaternion rotacija3 = transform.rotation;
			 		Vector3 uglovi3 = rotacija3.eulerAngles;
			 		uglovi3.y=skreni3;
			 		rotacija3.eulerAngles = uglovi3;
			 		transform.rotation= rotacija3;
			 	 	jum= true;
			 	}
			 				 
			 	Quaternion zaokruzena = transform.rotation;
			 	Vector3 zaokruzeniUglovi = zaokruzena.eulerAngles;
			 	// Rounding the yaw removes drift from the Euler conversion so that the exact 0 and
			 	// 90 checks below can match.
			 	zaokruzeniUglovi.y=Mathf.Round(transform.rotation.eulerAngles.y);
			 	zaokruzena.eulerAngles = zaokruzeniUglovi;
			 	transform.rotation = zaokruzena;
			 	
			 	// Facing 0 or 90 keeps ver as it is, and any other yaw negates it.
			 	if(transform.rotation.eulerAngles.y==0 ||transform.rotation.eulerAngles.y==90)
			 	{
			 		
			 	}
			 	else
			 	{
			 		ver*=-1;
			 	}
			 	Camera.main.GetComponent<follower>().offsetX = Random.Range(-2.0f,2.0f);
			 	Camera.main.GetComponent<follower>().udaljenost = Random.Range(-3.0f,-1.0f);

			 	if(oznaka != null)
						oznaka.GetComponent<Renderer>().material.color = Color.green;
			}
			// Cleared on every step, so an action that arrives while aktivan is false is dropped.
			akcija= false;

			 if (controller.isGrounded && !jumper)
		     {
		    	statePl=0;
		     	jumping = false;
		     	maxHeight=1;
		     	PlayedJumpAnim = false;
		     	pada=false;
		     	// Landing restores the pre-jump speed.
		     	speed=staraBrzina;
		     	
		     }
		     
		     if(ver!=0)
		     {
				statePl=1;
		     }
		     // ver moves along local z, so with speed 4 the step below moves 4*0.02 = 0.08 units.
		     moveDirection = new Vector3(0, 0, ver);
		     moveDirection = transform.TransformDirection(moveDirection);
		     moveDirection *= speed;
		     
		     if (jum && !jumping)
		     {
		     	if(soundJump!=null && !soundJump.isPlaying && zvuk)
		     		soundJump.Play();
		     pada=false;
		     speed=3.2f;
		       
		     	jumping = true;
		     	jum=false;
		     	
		     	
		     	statePl=2;
		     	// On takeoff the vertical push starts at 8*13*0.1 = 10.4, then 9.6, and so on down
		     	// to 0.8. Multiplied by 0.02 per step, that adds up to a rise of about 1.46 units
		     	// over 13 steps.
		     	maxHeight=13;
		    	 
		     }
		     // This check comes before the branch below, so the step after maxHeight hits 0 starts
		     // the fall.
		     if(maxHeight==0 && !pada)
		     {
		     	pada=true;
		     	jumper = false;
		     }
		     if(jumping && !pada)
		     {
		     	moveDirection.y+=jumpSpeed*maxHeight*0.1f;
		     	maxHeight--;
		     }
		     else
		     {
		     	// On the ground maxHeight is reset to 1 each step, so the player is still pushed
		     	// down by 0.8 times 0.02 on every step.
		     	moveDirection.y-=jumpSpeed*maxHeight*0.1f;
		     	maxHeight++;
		     }
		   	
		     controller.Move(moveDirection*0.02f);
		     
		     if (statePl == 1 && !jumping)
		     {
		     	if(soundSteps!=null && !soundSteps.isPlaying && zvuk)
		     			soundSteps.Play();
		     	if(!GetComponent<Animation>().IsPlaying("trk"))
		       		GetComponent<Animation>().CrossFade("trk");
		       		
		     }
		     else if(jumping && !PlayedJumpAnim)
		     {
		     	// PlayedJumpAnim keeps the jump crossfade from restarting until landing resets it.
		     	GetComponent<Animation>().CrossFade("skok");
		     	PlayedJumpAnim = true;
		     }
		     else
		     {
		     	if(soundSteps!=null && soundSteps.isPlaying && zvuk)
		     			soundSteps.Stop();
		     	if(!GetComponent<Animation>().IsPlaying("stoj") && !PlayedJumpAnim )
		       		GetComponent<Animation>().CrossFade("stoj");
		     }
		}
		         
	}
	public void Main () {
	
	}
}
