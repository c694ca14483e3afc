/*
 * Opens the project logo screen by creating the Menu_ProjectLogo UI.
 */
using UnityEngine;

public class Scene_ProjectLogo : SingletonMonoBehaviour<Scene_ProjectLogo>
{
	protected override void	Initialize()
	{
		UI_Manager.GetInstance().create<Menu_ProjectLogo>("Menu_ProjectLogo");
	}
}
