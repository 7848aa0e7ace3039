/*
 * Stores a hero id and skill position in a model, then pushes the study-skill list scene as a
 * normal scene.
 */
using UnityEngine;


public class StudySkillListCtr : Controller<StudySkillListCtr>
{
	public StudySkillListView view;

	StudySkillListModel _model;
	public StudySkillListModel Model
	{
		set
		{
			_model = value;
		}
		get
		{
			// Lazy creation means reading Model never returns null, even if the setter was never
			// called.
			if (_model == null)
			{
				_model = new StudySkillListModel ();
			}

			return _model;
		}
	}


	public void setModel ( long heroId, int skillPos  )
	{
		Model.setModel (heroId, skillPos);
	}

	public void show( long heroId, int skillPos  )
	{
		setModel (heroId, skillPos);
		Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_StudySkillList, typeof(SceneNormal));
	}

	public void refresh ()
	{

	}

}
