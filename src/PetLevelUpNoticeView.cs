/*
 * Shows a pet after it levels up: its name, wrapped description, level, quality stars and
 * split-skill text, with an icon that depends on the level. After a delay it spawns the pet model
 * into the dialog. Closing hides the notice and opens the pet egg page of the shop.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class PetLevelUpNoticeView : MonoBehaviour
{
    public UILabel PetNameLable;
    public UILabel PetDetailLable;
    public UILabel PetSplitSkillDetailLable;
    public UILabel PetLevelLable;
    public List<UISprite> SpriteStar;

    public GameObject thePetAvatar;
    public UISprite PetSkillSprite;
    public UISprite PetSplitSkillSprite;

    private int lineWordNum = 14;

    public void SetData(PetData data)
    {
        PetNameLable.text = data.PetName;
        PetDetailLable.text = data.PetDetail;
        PetLevelLable.text = "LV" + data.PetLevel.ToString();

        PetDetailLable.text = CommonTools.SwitchLine(PetDetailLable.text, lineWordNum);

        StarNum(data.Quality);
        // A level of 0 shows the off icon; the skill text is the same in both branches.
        if (data.PetLevel == 0)
        {
            PetSplitSkillSprite.spriteName = "icon_cw_fsjn_off";
            PetSplitSkillDetailLable.text = data.SkillDetail;
        }
        else
        {
            PetSplitSkillSprite.spriteName = "icon_cw_fsjn";
            PetSplitSkillDetailLable.text = data.SkillDetail;
        }

        PetSplitSkillDetailLable.text = CommonTools.SwitchLine(PetSplitSkillDetailLable.text, lineWordNum);

        StartCoroutine(InitPet(data));
    }

    IEnumerator InitPet(PetData data)
    {
        // After 0.9 seconds the model is moved onto the UI layer and placed at z -1. It is scaled
        // to 15 times its own spawned scale in x and y, with z fixed at 1. Example: a model at
        // 2,2,2 becomes 30,30,1.
        yield return new WaitForSeconds(0.9f);
        thePetAvatar = PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(data));
        CommonTools.ChangeGameObjectAndItsChildLayer(thePetAvatar, "UI");
        thePetAvatar.transform.parent = transform;
        thePetAvatar.transform.localPosition = new Vector3(0, 25, -1);
        Vector3 originalScale = thePetAvatar.transform.localScale;
        thePetAvatar.transform.localScale = new Vector3(originalScale.x * 15, originalScale.y * 15, 1.0f);
    }

    /// <summary>
    /// Activates the first num star sprites and hides the rest.
    /// </summary>
    private void StarNum(int num)
    {
        for (int i = 0; i < SpriteStar.Count; i++)
        {
            if (i < num)
            {
                SpriteStar[i].gameObject.SetActive(true);
            }
            else
            {
                SpriteStar[i].gameObject.SetActive(false);
            }
        }
    }

    private void MyCloseButton()
    {
        SceneManager.UINotice(UINoticeStatus.Close);
        SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg);
    }
}
