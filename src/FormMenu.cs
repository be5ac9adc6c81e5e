/*
 * Controls the title menu. Open shows the snow effect, closes the home and tab forms, animates the
 * play button and logo in, and lets the form take clicks after 0.5 s. OnClickPlay decides where to
 * go from level progress and a PlayerPrefs first-launch flag. With LevelCurrent below 1 and the
 * flag at 0, it sets the flag and opens the loading scene. Otherwise it selects map menu 0,
 * presets the home tab indices, opens home and tab with their clicks blocked, and then closes
 * itself.
 */
using System.Collections;
using UnityEngine;

public class FormMenu : FormBase
{
	public GameObject obj_EffSnow;

	public UIManager uiManager;
	public GEAnim m_btnPlay;
	public GEAnim m_imgLogo;
	public override void Open() {
		obj_EffSnow.SetActive(true);
		if(uiManager.formHome.isOpened== true)
			uiManager.formHome.Close();
		uiManager.formTab.Close();
		m_btnPlay.MoveIn(eGUIMove.Self);
		m_imgLogo.MoveIn(eGUIMove.Self);
		base.Open();
		StartCoroutine(DelayCanClickPlay(0.5f));
	}
	IEnumerator DelayCanClickPlay(float t){
		yield return new WaitForSeconds(t);
		// The play button only takes clicks once the 0.5 s move-in delay has passed.
		cgForm.blocksRaycasts = true;
	}
	IEnumerator DelayOpenTab(float t){
		yield return new WaitForSeconds(t);
		uiManager.formTab.cgForm.blocksRaycasts = true;
	}
	public void OnClickPlay(){
		if(ConfigManager.instance.LevelCurrent < 1){
			// check firstLaunch
			if(PlayerPrefs.GetInt("isFirst_LaunchGame",0) == 0 ){
				uiManager.PlaySoundClick();

				PlayerPrefs.SetInt("isFirst_LaunchGame",1);
				uiManager.OpenLoadingScene();
			}
			else if(PlayerPrefs.GetInt("isFirst_LaunchGame",0) == 1){
					uiManager.PlaySoundClick();
					ConfigManager.instance.SetMapMenu(0);
					uiManager.formHome.currentTabIndex = 1;
					uiManager.formHome._selectedTabIndex = 0;
					// Both forms open with input blocked, so no click can land while they are
					// still entering.
					uiManager.formHome.cgForm.blocksRaycasts = false;
					uiManager.formTab.cgForm.blocksRaycasts = false;
					uiManager.formHome.Open();
					uiManager.formTab.Open();
					if (uiManager.formHome.isShowSetting)
						uiManager.formHome.OnSetting ();
			}
		}else{
			uiManager.PlaySoundClick();
			ConfigManager.instance.SetMapMenu(0);
			uiManager.formHome.currentTabIndex = 1;
			uiManager.formHome._selectedTabIndex = 0;
			uiManager.formHome.cgForm.blocksRaycasts = false;
			uiManager.formTab.cgForm.blocksRaycasts = false;
			uiManager.formHome.Open();
			uiManager.formTab.Open();
			if (uiManager.formHome.isShowSetting)
				uiManager.formHome.OnSetting ();
		}
		this.Close();
	}
	public override void Close() {
		obj_EffSnow.SetActive(false);
		m_btnPlay.MoveOut(eGUIMove.Self);
		m_imgLogo.MoveOut(eGUIMove.Self);
		base.Close();
	}
}
