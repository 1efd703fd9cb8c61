/// <summary>
/// 创建各种Modle的工厂
/// </summary>
public class ModelFactory
{
    /// <summary>
    /// 根据ID创建物理障碍实体
    /// </summary>
	public static PhyItemModel GetPhyItemModelByID(int id)
    {
        PhyItemModel itemModel;
        // Physical item IDs carry their category in the digits above the last three, read by
        // integer division: id 1002005 gives 1002 and so a RotationModel.
        switch (id / 1000)
        {
            // Categories 1001 and 1010 both create PlatformModel. Likewise 1004 and 1007 both
            // create SpringModel, and 1005 and 1006 both create FanModel.
            case 1001:   // 平台
            case 1010:
                itemModel = new PlatformModel();
                break;
            case 1002:   // 旋转
                itemModel = new RotationModel();
                break;
            case 1003:   // 障碍物
                itemModel = new ObstacleModel();
                break;
            case 1004:   // 普通弹簧
            case 1007:   // 超级弹簧
                itemModel = new SpringModel();
                break;
            case 1005:   // 风机
            case 1006:
                itemModel = new FanModel();
                break;
            case 1008:   // 可毁坏的Line 
                itemModel = new BreakableLineModel();
                break;
            case 1011:   // 发射器
                itemModel = new LauncherModel();
                break;
            // Unknown categories fall back to PlatformModel, including ids below 1000 that divide
            // to 0, so this method never returns null.
            default:
                itemModel = new PlatformModel();
                break;
        }
        return itemModel;
    }
    /// <summary>
    /// 按照ID创建道具模型
    /// </summary>
    public static ItemModel GetItemModelByID(int id)
    {
        ItemModel model;
        // Every id in the 2007xxx range becomes an ItemGroupModel before the exact-match switch;
        // for example 2007042 divides to 2007 here.
        if (id / 1000 == 2007)
            return new ItemGroupModel();
        // All other item ids must match exactly, unlike the category division used for physical
        // items.
        switch (id)
        {
            case 2001001:  // 护盾保护
                model = new BoostItemModel(ItemTypes.Shield);
                break;

            case 2001002:  // 超级鞋
                model = new BoostItemModel(ItemTypes.SuperShoe);
                break;

            case 2001003:  // 磁铁
                model = new BoostItemModel(ItemTypes.Magnet);
                break;

            case 2001004:  // 反磁石
                model = new BoostItemModel(ItemTypes.AntiMagnet);
                break;

            case 2001005:  // 铁球
                model = new BoostItemModel(ItemTypes.IronBall);
                break;

            case 2001006:  // 火箭
                model = new BoostItemModel(ItemTypes.Rocket);
                break;

            case 2001007:  // 降落伞
                model = new BoostItemModel(ItemTypes.Parachute);
                break;

            // Ids 2002001 to 2002005 map to the single letters B, O, N, U and S in order; 2002006
            // carries the whole word.
            case 2002001:  // 字母B
                model = new LetterModel("B");
                break;

            case 2002002:  // 字母O
                model = new LetterModel("O");
                break;

            case 2002003:  // 字母N
                model = new LetterModel("N");
                break;

            case 2002004:  // 字母U
                model = new LetterModel("U");
                break;

            case 2002005:  // 字母s
                model = new LetterModel("S");
                break;

            case 2002006:  // 奖励字母
                model = new LetterModel("BONUS");
                break;

            // All nine score ids create the same ScoreModel with no constructor argument, so
            // nothing here distinguishes one score id from another.
            case 2003001:  // 100分
            case 2003002:  // 200
            case 2003003:  // 300
            case 2003004:  // 400
            case 2003005:  // 500, 分数相同的采用相同的动画、范围
            case 2003006:  // 600
            case 2003007:  // 700
            case 2003008:  // 800
            case 2003009:  // 900
                model = new ScoreModel();
                break;

            // Coin ids likewise share one CoinModel regardless of the coin count in the id.
            case 2004001:  // 1个金币
            case 2004002:  // 2 coins
            case 2004003:  // 3 coins
            case 2004004:  // 4 coins
            case 2004005:  // 5 coins, 分数相同的采用相同的动画、范围
            case 2004006:  // 6 coins
            case 2004007:  // 7 coins
            case 2004008:  // 8 coins
            case 2004009:  // 9 coins
                model = new CoinModel();
                break;
            case 2005001:
                model = new ExperienceModel();
                break;
            // Transform ids 2006001 to 2006005 each pass a different ItemTypes value to
            // TransformModel.
            case 2006001:  // 幽灵变身
                model = new TransformModel(ItemTypes.Ninja);
                break;

            case 2006002:  // 掷弹兵变身
                model = new TransformModel(ItemTypes.Paratrooper);
                break;

            case 2006003:  // 火箭背包变身
                model = new TransformModel(ItemTypes.RocketMan);
                break;

            case 2006004:  // 魔术师变身
                model = new TransformModel(ItemTypes.Magician);
                break;

            case 2006005:  // 恶魔变身
                model = new TransformModel(ItemTypes.DeathWarrior);
                break;
            // Guide ids 2008001 to 2008008 share GuideModel; 2008009 and higher are not listed and
            // reach the default.
            case 2008001:
            case 2008002:
            case 2008003:
            case 2008004:
            case 2008005:
            case 2008006:
            case 2008007:
            case 2008008:
                model = new GuideModel();
                break;
            default:
                // Unlisted ids return null rather than a fallback model. Callers that call
                // InitData on the result, as PetModel.GetItemModel does, therefore need ids from
                // this table.
                model = null;
                break;
        }
        return model;
    }
    /// <summary>
    /// 创建宠物Model
    /// </summary>
    public static PetModel GetPetModelByData(PetData petData)
    {
        // A new PetModel is created and filled from petData on every call; nothing is cached.
        PetModel petModle = new PetModel();
        petModle.InitData(petData);

        return petModle;
    }
}
