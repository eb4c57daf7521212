/*
 * Makes the shield object follow the Player-tagged object and mirror GameData._Shell. Its collider
 * is on only while no running or hiding state is active. When an enemy touches it, NoShell runs
 * 0.2 s later, which ends the shield and destroys this object.
 */
using UnityEngine;

public class Shell : MonoBehaviour {

	public bool ShellFlag;

	void Start () {
		
	}

	void Update () {
	
		if (GameObject.FindGameObjectWithTag("Player") != null) 
		{ 
			this.gameObject.transform.position = GameObject.FindGameObjectWithTag ("Player").transform.position; 
		}


		ShellFlag = GameData._Shell;

		if (GameData._Running || GameData._DieRunning || GameData._BeginRunning || GameData._DeadNexgRunning
			|| GameData._NoEnemys || GameData._N_Running || GameData._N_Hide) {
			// This condition and the next one are exact opposites, so on every frame the collider
			// ends up either on or off.
			this.gameObject.collider.enabled = false;
		}

		if (! GameData._Running && ! GameData._DieRunning && ! GameData._BeginRunning && ! GameData._DeadNexgRunning
			&& ! GameData._NoEnemys && ! GameData._N_Running && ! GameData._N_Hide) {
			this.gameObject.collider.enabled = true;
		}
	}

	void OnTriggerEnter(Collider other) {
		Debug.Log("Shell OnTriggerEnter()");
		
		if(other.gameObject.tag == "Enemy")
		{   
			if( GameData._PlayerLevel < other.gameObject.GetComponent<GameSprite>().Level &&
			    Loop.CatId == 1 || Loop.CatId == 0)
			{
				Invoke ("NoShell", 0.2f);
			}
		}
	}

	/// <summary>
	/// NoShell clears the shield state. If the Shell skill was active, it also starts the skill
	/// button's cooldown before removing the shield.
	/// </summary>
	void NoShell(){
		GameData._Shell = false;
		GameData._N_ShellStartTime = 0;
		if( Loop.SkillType == "Shell" && GameData._N_Shell ) {
			ButtonManager.getInstance().BeginCD();
			GameData._N_Shell = false;
		}

		Destroy(this.gameObject);
	}


}
