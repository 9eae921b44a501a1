/// <summary>
/// Scenario step kinds, seventeen members implicitly numbered from kLoadScene 0 to kHideUI 16.
/// </summary>
public enum ScenarioShapeType
{
	kLoadScene,
	kMonsterEvent,
	kAutoPlay,
	kTitleTextPlay,
	kSubTitleTextPlay,
	kCameraAnimation,
	kCharacterCreate,
	kDialogue,
	kButton,
	kTouchObject,
	kScenePlay,
	kSceneOff,
	kPlayBGM,
	kShowPlayCharacter,
	kHidePlayCharacter,
	kShowUI,
	kHideUI,
}
