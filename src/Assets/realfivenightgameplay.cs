using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using StartApp;


public class realfivenightgameplay : MonoBehaviour {

	public GameObject BG;//background yg berperan yg menunjukkan monitor
	public GameObject map;//TV monitor yg 
	public GameObject staticscreen;
	public GameObject door1;
	public GameObject door2;
	public GameObject freddy;
	public GameObject retry;
	public GameObject quit;
	public List<Texture2D> myListBG = new List<Texture2D>();//list kondisi layar.  list of background
	public List<Texture2D> myListMap = new List<Texture2D>();//list kondisi MAP. list of maps

	public List<Texture2D> myListDoor = new List<Texture2D>();

	public List<int> myListRute1 = new List<int>();
	public List<int> myListRute2 = new List<int>();
	public List<int> myListRute3 = new List<int>();
	public List<int> myListRute4 = new List<int>();

	private int freddypos = 99;

	private int countermap = 0;
	private int pathchoosen = 0;
	private  int pathcheckpoint=0;
	private int timer=0;
	private bool gameover=false;

	private bool ismmedia = true;

	public AudioSource scream;

	public TextMesh campower;
	public TextMesh doorpower;

	void gameoveradsappear()
	{

			if (!ismmedia) {
				AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID_UNITY");
			} else {
				AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID_MONETIZE");
			}
	}
	/// <summary>
	/// Runs every 0.3 s from Start; all counts below are in these ticks.
	/// </summary>
	void timeradder(){//fungsi ini akan di invoke terus menerus dg pengulangan waktu 
	


		if (SaveManager.door1closed) {
			SaveManager.doorpower -= 1;
		}
		if (SaveManager.door2closed) {
			SaveManager.doorpower -= 1;
		}

		// Power recovers only while both doors are open, one point per tick up to 100.
		if (!SaveManager.door2closed && !SaveManager.door1closed && SaveManager.doorpower < 100) {
			SaveManager.doorpower += 1;
		}

		// Empty door power forces both doors open; the textures change here only in the office
		// view, else changeBG redraws them when the monitor is lowered.
		if (SaveManager.doorpower <= 0) {
			SaveManager.door1closed = false;
			SaveManager.door2closed = false;
			if (SaveManager.mapstate == 0) {
				door1.GetComponent<Renderer> ().material.SetTexture ("_MainTex", myListDoor [0]);
				door2.GetComponent<Renderer> ().material.SetTexture ("_MainTex", myListDoor [2]);
			}
		}
			
		if(SaveManager.mapstate > 0){
			SaveManager.camerapower -= 1;
		}else{
			if(SaveManager.camerapower<100){
				SaveManager.camerapower += 1;
			}
		}


		// Drained camera power forces the office view.
		if (SaveManager.camerapower <= 0) {
			SaveManager.mapstate = 0;
			changeBG ();
		}


		if (!gameover) {
			timer++;
			if (pathchoosen == 0) {//kondisi lagi tidak bergerak alias di curent cam di freddy comedor
								
				// Wait before a walk: with day 0, timer passes 54 after 55 ticks, 16.5 s.
				if (timer > 54 - (SaveManager.day * 4 )) {//menentukan path mana yg aq ambil. visual yg diambil, semakin rendah nilai hari, akan semakin lama
					timer = 0;//setelah itu timer dinolkan lagi untuk loop berikutnya
					// Range's max is exclusive, so routes 1 to 4; freddypos -1 hides Freddy until
					// the first route point on the next tick.
					pathchoosen = Random.Range(1, 5);//path yg diambil dipilih secara random antara rute 1 hingga 4, hingga kondisi next invoke pathnya 0 kembali
					pathcheckpoint = 0;//poss yg akan mengambil path itu paling depan atau 0
					freddypos = -1;
				}

			} else {

				if (pathchoosen == 1) {//jika terpilih path 1
					freddypos = myListRute1 [pathcheckpoint];//si freddy menjalankan path1 pada point yg ditentukan
				}
				if (pathchoosen == 2) {//jika terpilih path 2
					freddypos = myListRute2 [pathcheckpoint];//si freddy menjalankan path2 pada point yg ditentukan
				}
				if (pathchoosen == 3) {
					freddypos = myListRute3 [pathcheckpoint];
				}
				if (pathchoosen == 4) {
					freddypos = myListRute4 [pathcheckpoint];
				}

				// Positions above 10 are the doors; the walk ends here, so the door is checked
				// only on this one tick, and he stays at 11 or 12, on no camera, until the next
				// walk.
				if (freddypos > 10) {//jika si freddy posisi berada di kisaran 11 atau 12 (posisi si freddy di ruang door 1 dan door 2)

					pathchoosen = 0;//jenis path nilainya kembali ke 0 dalam kondisi si freddy berada di kedua tempat itu

					if (freddypos == 11) {//jika freddy berada di depan pintu 1

						if (!SaveManager.door1closed) {//jika ketika freddy berada di depan pintu tb2 namun di pintu itu tidak ada aksi close door

							scream.Play ();
							gameover = true;
							Invoke ("gameoveradsappear", 1);
							retry.SetActive (true);
							quit.SetActive (true);
							changeBG ();
						}

					}

					if (freddypos == 12) {

						if (!SaveManager.door2closed) {
							scream.Play ();
							gameover = true;
							Invoke ("gameoveradsappear", 1);
							retry.SetActive (true);
							quit.SetActive (true);
							changeBG ();
						} 
					}
				}


				// With day 0 each route point lasts 45 ticks, 13.5 s; a route that never goes
				// above 10 indexes past its end.
				if (timer > 44 - (SaveManager.day * 4)) {//setelah mencapai posisi si freddy, prosedur akan mengulang seperti belakang ada comment pathchoosen == 0)

					timer = 0;
					pathcheckpoint++;
				}


			}
		}
	}
	int adnetwork;
	void changeBG()//prosedur memperbaharui background 
	{
		countermap++;

		// Every sixth redraw, by button or forced, asks for an ad unless the game is over.
		if (countermap == 6) {
			countermap=0;//agar nilai count kembali ke 0 untuk keperluan invoke funtion ini


			if(!gameover){//jika game tidak berjalan(harus kondisi gameover= false) maka load ads

				if(ismmedia){//kondisi ketika setting mmedia. total ada 3 mediator

					adnetwork = Random.Range(0,3);

				if(adnetwork == 0){
					AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID_MONETIZE");
				}
				if(adnetwork ==1){
					AppLovin.InitializeSdk ();
					AppLovin.ShowInterstitial ();
				}
				if(adnetwork ==2){
					StartAppWrapper.loadAd();
					StartAppWrapper.showAd();
					StartAppWrapper.loadAd();//tanpa ini ad tidak akan mereplace ad previous

				}

				}else{//kondisi ketika setting applovin dan startapp
					if(Random.Range(0,2)==0)
					{
						AppLovin.InitializeSdk ();
						AppLovin.ShowInterstitial();
					}
					else{
						StartAppWrapper.loadAd();
						StartAppWrapper.showAd();
						StartAppWrapper.loadAd();//tanpa ini ad tidak akan mereplace ad previous

					}
				}

			}
		}

		// mapstate is forced to 0 before it indexes the textures, so game over and a lowered
		// monitor show the office.
		if (gameover) 
			SaveManager.mapstate = 0;


		if (!SaveManager.mapdisplayed) {
			SaveManager.mapstate = 0;
			//jika map blm di display maka ubah nilai bgnya
			map.GetComponent<Renderer>().enabled=false;
		} else {
			map.GetComponent<Renderer>().enabled=true;
		}

		BG.GetComponent<Renderer>().material.SetTexture("_MainTex",myListBG[SaveManager.mapstate]);
		map.GetComponent<Renderer>().material.SetTexture("_MainTex",myListMap[SaveManager.mapstate]);//tampilkan map pada posisi yg telah dipilih
	
		if (SaveManager.mapstate == 0) {
			staticscreen.SetActive(false);
			door1.SetActive(true);
			door2.SetActive(true);
			door1.GetComponent<Renderer> ().material.SetTexture ("_MainTex",myListDoor[0]);
			door2.GetComponent<Renderer> ().material.SetTexture ("_MainTex",myListDoor[2]);

			if (SaveManager.door1closed) {
				door1.GetComponent<Renderer> ().material.SetTexture ("_MainTex",myListDoor[1]);
			}

			if (SaveManager.door2closed) {
				door2.GetComponent<Renderer> ().material.SetTexture ("_MainTex",myListDoor[3]);
			}


		} else {
			staticscreen.SetActive(true);
			door1.SetActive(false);
			door2.SetActive(false);
		}









	}
	void Start () {

		if (ismmedia) {
			AdColony.Configure ("1.0", "YOUR_ADCOLONY_APP_ID_MMEDIA", new string[]{ "YOUR_ADCOLONY_ZONE_ID_MONETIZE" });

		} else {
			AdColony.Configure ("1.23", "YOUR_ADCOLONY_APP_ID_UNITY", new string[]{ "YOUR_ADCOLONY_ZONE_ID_UNITY" });

		}
		// SaveManager is static and outlives the scene, so Start resets the shared state before
		// the first tick.
		SaveManager.moergamers = false;


		SaveManager.mapstate = 0;
		SaveManager.mapdisplayed = false;

		SaveManager.buttonhaspressed = false;

		SaveManager.door1closed = false;
		SaveManager.door2closed = false;

		SaveManager.camerapower = 100;
		SaveManager.doorpower = 100;

		InvokeRepeating ("timeradder", 0.3f, 0.3f);
	}

	void Update(){//lakukan secara terus menerus
		

		campower.text = "Camera power " + SaveManager.camerapower + "%";
		doorpower.text = "Door power " + SaveManager.doorpower + "%";

		// The flag is cleared first so one press redraws once.
		if (SaveManager.buttonhaspressed) {
			SaveManager.buttonhaspressed = false;
			changeBG ();
		}

		freddy.GetComponent<Renderer> ().enabled = false;
		// freddypos matches no camera while it is 99, -1, 11 or 12; at game over he is always
		// shown.
		if (freddypos == SaveManager.mapstate || gameover) {
			freddy.GetComponent<Renderer> ().enabled = true;
		}

		// Check if the Escape key was pressed
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Load the scene where a level episode is selected
			if (!ismmedia) {
				AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID_UNITY");
			} else {
				AdColony.ShowVideoAd ("YOUR_ADCOLONY_ZONE_ID_MONETIZE");
			}

			Application.LoadLevel (0);
		}

	}
}
