/*
 * Applies an outfit part's materials to this model object. On awake it makes sure an Animator
 * exists and gives every skinned mesh a RebindSkeleton, which UpdateBones later drives. The two
 * setters record the part's type, id and head model, and unload the previous materials first. They
 * then have the config data fill two material-name lists for that head model, then load and apply
 * them. The IsSame checks let callers skip that work when nothing has changed. Hair is the one
 * part that also carries a hat, which is stored separately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DecoratePartSc : MonoBehaviour
{
	/// <summary>
	/// -1 marks an empty slot for both type and id. hatPartItemLocal keeps these values while no
	/// hat is worn, and IsHairHatSame tests its Type against them.
	/// </summary>
	const int decorate_type_none = -1;
	const int decorate_id_none = -1;

	CCSuitPartItemLocal suitPartItemLocal = new CCSuitPartItemLocal(decorate_type_none, decorate_id_none);//本部位装扮数据

	CCSuitPartItemLocal hatPartItemLocal = new CCSuitPartItemLocal(decorate_type_none, decorate_id_none);//头发y头饰时，帽子单独保存类型和id
	int headModelId;
	/// <summary>
	/// With one renderer only the first list is used. With two, the first list goes to the renderer
	/// outside socks_point and the second list to the one under it.
	/// </summary>
	List<string> firstRenderMatNameList = new List<string>();
	List<string> secondRenderMatNameList = new List<string>();

	/// <summary>
	/// A scratch list reused by UpdateMaterial. It is cleared before each fill so that no materials
	/// carry over between renderers.
	/// </summary>
	IList<Material> tmpMatList = new List<Material>();

	void Awake()
	{
		if (gameObject.GetComponent<Animator>() == null)
		{
			gameObject.AddComponent<Animator>();
		}

		SkinnedMeshRenderer[] skinnedMeshRendererAry = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < skinnedMeshRendererAry.Length; i++)
		{
			SkinnedMeshRenderer skinnedMeshRenderer = skinnedMeshRendererAry[i];
			// UpdateBones later finds these components to rebind each skinned mesh to a new
			// skeleton.
			skinnedMeshRenderer.gameObject.AddComponent<RebindSkeleton>();

			// Unity keeps skinning these meshes even while they are off screen.
			skinnedMeshRenderer.updateWhenOffscreen = true;
		}
	}

	void Start()
	{

	}

	void Update()
	{

	}

	public void SetInfo_ExceptHairHat(CCSuitPartItemLocal suitPartItemLocal, int headModelId)
	{
		this.suitPartItemLocal.UpdateValue(suitPartItemLocal);
		this.headModelId = headModelId;

		// This must run before the lists are refilled, because it unloads by the names currently
		// held in them.
		ClearMaterial();

		NewSuitPartsCfgData suitPartData = NewSuitPartsCfgData.GetData(suitPartItemLocal.Type, suitPartItemLocal.Id);
		suitPartData.SetFirstRenderMaterialValue(headModelId, firstRenderMatNameList);
		suitPartData.SetSecondRenderMaterialValue(headModelId, secondRenderMatNameList);

		UpdateMaterial();
	}

	public void SetHairHatInfo(CCSuitPartItemLocal hairItemLocal, CCSuitPartItemLocal hatItemLocal, int headModelId)
	{
		this.suitPartItemLocal.UpdateValue(hairItemLocal);
		if (hatItemLocal != null)
		{
			hatPartItemLocal.UpdateValue(hatItemLocal);
		}
		else
		{
			// A null hat resets the slot to the empty type and id, so later comparisons treat the
			// part as having no hat.
			hatPartItemLocal = new CCSuitPartItemLocal(decorate_type_none, decorate_id_none);
		}
		this.headModelId = headModelId;

		ClearMaterial();

		HairHatResCfgData suitPartData = null;

		if (hatItemLocal != null)
		{
			suitPartData = HairHatResCfgData.GetData(hairItemLocal.Id, hatItemLocal.Id);
		}
		else
		{
			suitPartData = HairHatResCfgData.GetData_NoHat(hairItemLocal.Id);
		}

		suitPartData.SetFirstRenderMaterialValue(headModelId, firstRenderMatNameList);
		suitPartData.SetSecondRenderMaterialValue(headModelId, secondRenderMatNameList);

		UpdateMaterial();
	}

	//当装扮类型和装扮ID和当前装扮装扮类型和装扮ID一致时，可以确定包括装扮内容一致，则不需要重新更新装扮信息
	public bool IsSame_ExceptHairHat(CCSuitPartItemLocal targetSuitPartItemLocal, int targetHeadModelId)
	{
		// A match on type, id and head model is enough to count the part as unchanged.
		if (suitPartItemLocal.IsTypeAndIdSame(targetSuitPartItemLocal)
			&& (headModelId == targetHeadModelId))
		{
			return true;
		}

		return false;
	}

	public bool IsHairHatSame(CCSuitPartItemLocal targetHairItemLocal, CCSuitPartItemLocal targetHatItemLocal, int targetHeadModelId)
	{
		// Hat presence must match in both directions before ids are compared. For example, a
		// stored empty hat and a null target pass the hat checks, while a stored hat and a null
		// target fail.
		if (!suitPartItemLocal.IsTypeAndIdSame(targetHairItemLocal))
		{
			return false;
		}

		if (hatPartItemLocal.Type == decorate_type_none && targetHatItemLocal != null)
		{
			return false;
		}

		if (hatPartItemLocal.Type != decorate_type_none && targetHatItemLocal == null)
		{
			return false;
		}

		if (hatPartItemLocal.Type != decorate_type_none && targetHatItemLocal != null && (!hatPartItemLocal.IsTypeAndIdSame(targetHatItemLocal)))
		{
			return false;
		}

		if (headModelId != targetHeadModelId)
		{
			return false;
		}

		return true;
	}

	void UpdateMaterial()
	{
		// Inactive renderers are counted too, so a socks renderer hidden by
		// SetShoeScoksVisible(false) still counts towards the two-renderer case.
		Renderer[] rendererAry = GetComponentsInChildren<Renderer>(true);
		if (rendererAry.Length == 1)//仅一层（帽子等）
		{
			tmpMatList.Clear();
			// Materials that fail to load are skipped, so the renderer may receive fewer materials
			// than there are names.
			for (int i = 0; i < firstRenderMatNameList.Count; i++)
			{
				Material mat = NewDecorateInfoUtil.LoadDecorateMat(firstRenderMatNameList[i]);
				if (mat != null)
				{
					tmpMatList.Add(mat);
				}
			}
			UnityUtil.SetMaterials(rendererAry[0], tmpMatList);
		}
		else if (rendererAry.Length == 2)//袜子和裤子，或袜子和鞋子
		{
			//仅显示袜子的部分
			Transform shoeSockPointTf = TransformUtil.FindChildTf(transform, "socks_point", true);
			Renderer[] shoeSockRenderAry = shoeSockPointTf.GetComponentsInChildren<Renderer>(true);
			// It logs when socks_point holds more or fewer than one renderer, but still goes on
			// with the first.
			if (shoeSockRenderAry.Length != 1)
			{
				Debug.LogError("shoeSockRenderAry.length not 1");
			}

			Renderer firstRender = shoeSockRenderAry[0];
			Renderer secondRender = rendererAry[0];
			// The other renderer is whichever one is not under socks_point. If rendererAry[0] is
			// the socks renderer, secondRender becomes rendererAry[1].
			if (firstRender == rendererAry[0])
			{
				secondRender = rendererAry[1];
			}

			tmpMatList.Clear();
			for (int i = 0; i < firstRenderMatNameList.Count; i++)
			{
				Material mat = NewDecorateInfoUtil.LoadDecorateMat(firstRenderMatNameList[i]);
				if (mat != null)
				{
					tmpMatList.Add(mat);
				}
			}
			UnityUtil.SetMaterials(secondRender, tmpMatList);//画袜子或裤子

			tmpMatList.Clear();
			for (int i = 0; i < secondRenderMatNameList.Count; i++)
			{
				Material mat = NewDecorateInfoUtil.LoadDecorateMat(secondRenderMatNameList[i]);
				if (mat != null)
				{
					tmpMatList.Add(mat);
				}
			}

			UnityUtil.SetMaterials(firstRender, tmpMatList);//画鞋子
		}
		else
		{
			// For any other count the renderers keep the cleared materials from ClearMaterial, and
			// only an error is logged.
			Debug.LogError(gameObject.name + " Error Render Num");
		}
	}

	public void ClearMaterial()
	{
		// Materials are stripped from inactive renderers as well, before every name in both lists
		// is unloaded.
		Renderer[] rendererAry = GetComponentsInChildren<Renderer>(true);
		if (rendererAry != null)
		{
			for (int i = 0; i < rendererAry.Length; i++)
			{
				Renderer ctrlerRenderer = rendererAry[i];
				UnityUtil.ClearMaterials(ctrlerRenderer);
			}
		}

		for (int i = 0; i < firstRenderMatNameList.Count; i++)
		{
			NewDecorateInfoUtil.UnloadDecorateMat(firstRenderMatNameList[i]);
		}

		for (int i = 0; i < secondRenderMatNameList.Count; i++)
		{
			NewDecorateInfoUtil.UnloadDecorateMat(secondRenderMatNameList[i]);
		}
	}

	public void SetShoeScoksVisible(bool visible)
	{
		Transform socks_pointTf = TransformUtil.FindChildTf(this.transform, "socks_point", true);
		if (socks_pointTf != null)
		{
			// If socks_point is not found, nothing happens.
			socks_pointTf.gameObject.SetActive(visible);
		}
	}

	public bool IsPantsAndMustHideSock()
	{
		// This is true only for pants whose config hides socks. Every other part type returns
		// false.
		if (suitPartItemLocal.Type == (int)BasicPartsTypeEnum.PANTS
			&& (!PantsCfgData.IsPantsShowSocks(suitPartItemLocal.Id)))
		{
			return true;
		}

		return false;
	}

	public int GetPartType()
	{
		return suitPartItemLocal.Type;
	}

	public bool IsHairHat()
	{
		if (suitPartItemLocal.Type == (int)BasicPartsTypeEnum.HAIR)
		{
			return true;
		}

		return false;
	}


	public void UpdateBones(GameObject skeletonGo)
	{
		// Inactive children are included, so hidden meshes are also rebound to the new skeleton.
		RebindSkeleton[] rsAry = this.gameObject.GetComponentsInChildren<RebindSkeleton>(true);
		for (int i = 0; i < rsAry.Length; i++)
		{
			rsAry[i].UpdateBones(skeletonGo);
		}
	}
}
