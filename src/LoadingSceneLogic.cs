using System.IO;
using UnityEngine;

/// <summary>
/// The loading scene's root: loads texts and saved data, shows the start-up step, then goes on to
/// the main scene.
/// </summary>
public class LoadingSceneLogic : MonoBehaviour {
	public static LoadingSceneLogic inst;
	public static ScenePlayType scenePlayType;

	public UILabel stepLabel;
	public UIProgressBar progressBar;

	void Awake() {
		inst = this;
		UnpackLocalRs();
		I18NUtil.Init();
		GameData.Instance();
	}

	// LoadStep.unpack_local_rs: the shipped texts go to <data folder>/Cfg until the download stage brings its own.
	static void UnpackLocalRs() {
		string path = Application.persistentDataPath + "/Cfg/language.csv";
		if (!File.Exists(path)) {
			AssetUpdate.Util.FileUtil.WriteLocalFile(File.ReadAllBytes(Application.streamingAssetsPath + "/Cfg/language.csv"), path);
		}
	}

	void Start() {
		// The network flow (connect, check resources, create account, login) starts here.
		NetMgr.Instance().StartNetSM();
	}

	public void SetNetSmConnectStep() {
		SetStep(LoadStep.connect);
	}

	public void SetNetSmCheckRsAndVersionStep() {
		SetStep(LoadStep.check_rs_and_version);
	}

	public void SetNetSmCreateAccountStep() {
		SetStep(LoadStep.create_account);
	}

	public void SetNetSmLoginStep() {
		SetStep(LoadStep.login);
	}

	void SetStep(LoadStep step) {
		stepLabel.text = I18NUtil.GetValue("loading_step_" + step);
		progressBar.value = (float)step / (float)LoadStep.load_scene;
	}

	// The game reloads into another profile (restored, or a new guest): the caches of the one left are emptied.
	public static void ReloadGame() {
		new MailInfo().Clear();
		VsModeInfo.Clear();
		GolfReplayInfo.Clear();
		Application.LoadLevel(SceneNameUtil.loading_scene);
	}

	public static void LoadToMainScene() {
		Application.LoadLevel(SceneNameUtil.main_scene);
	}
}
