/*
 * J40: the config tables behind the screens and the factories; J42: the scene scripts; J43: the
 * mesh-combining example; J44: NGUI's inventory examples. The scene scripts and examples are driven
 * as a scene holds them: registered as a scene's roots (the arrange step sets what the inspector
 * would), loaded and run frame by frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
    [Fact]
    public void MissionAndEnergyScreensShowTheTablesAndSkipIdsTheyLack()
    {
        GameHost.Start();
        // Ids missing from the tables are put into the player's data before loading, and the
        // screens are expected to skip them rather than draw rows.
        Player.Achieve["7009999"] = 1;
        Player.Tasks["8009999"] = 0;
        Engine.Run(3f);
        Do("click MainView.MyMissionButton");
        Assert.Equal("高分达人  最高分达到50000分  未完成", Label("AchiTable/7001002"));
        // Label returns null when no row object was made for that id.
        Assert.Null(Label("AchiTable/7009999"));
        Assert.Contains("单局得分达到5000分  +500", Label("TaskLabel"));
        Assert.Equal(5, ObjectManager.MyTaskModel.TaskList.Count);
        Do("click MainView.MyBuyEnergyButton");
        Assert.Equal("用28钻石购买3点体力", Label("Table/3点体力/GoodsDescription"));
    }

    [Fact]
    public void TablesAnswerByIdAndUnknownIdsGiveNothing()
    {
        ConfigManager tables = ConfigManager.Instance;
        Assert.Equal("小火龙", tables.GetPetByID(3001001).Name);
        // Unknown ids give null from the table lookups, while GetContentByID gives string.Empty
        // instead.
        Assert.Null(tables.GetPetByID(1));
        Assert.Equal("单局到达{0}层", tables.ChallengeTaskDB._dataTable.Single(row => row.Week == "3").des);
        Assert.Equal(new[] { 4, 4 }, new[] { tables.TipsDB._dataTable.Length, tables.UserNameDB._dataTable.Length });
        Assert.Contains(tables.HelpDB._dataTable, row => row.Type == HelpType.Pet);
        Assert.Equal("金币不足", PackageFactory.GetContentByID("1009"));
        Assert.Equal(string.Empty, PackageFactory.GetContentByID("1"));
        Assert.Equal(28, PackageFactory.GetDiamondShopItemData(5001002).GoodsPrice);
        Assert.Null(PackageFactory.GetDiamondShopItemData(1));
        Assert.Equal(LogRecordTypes.GetCoin, AchiDataFactory.GetAchiDataByID(7001001).LogType);
        Assert.Null(AchiDataFactory.GetAchiDataByID(1));
        // An event task (MatchType "0") counts up over runs; the others are for one run.
        Assert.IsType<TaskAccumData>(TaskDataFactory.GetTaskDataByID(8001004));
        Assert.IsType<TaskData>(TaskDataFactory.GetTaskDataByID(8001001));
        Assert.Null(TaskDataFactory.GetTaskDataByID(1));
    }

    [Fact]
    public void DirectorStepsAndLoadsScenesAndDontDestroyKeepsItsObject()
    {
        Engine.Reset();
        // The first scene holds the Director, DontDestroy and AnimationManager; the second holds
        // only a Director.
        Engine.RegisterScene("First", typeof(Director), typeof(DontDestroy), typeof(AnimationManager));
        Engine.RegisterScene("Second", typeof(Director));
        Application.LoadLevel("First");
        Engine.Step(0.1f);
        // After one frame, AnimationManager.Instance is the scene's one instance.
        Assert.Same(One<AnimationManager>(), AnimationManager.Instance);
        One<Director>().LoadNextScene();
        Engine.Step(0.1f);
        Assert.Equal("Second", Application.loadedLevelName);
        // Leaving the first scene keeps its DontDestroy object and destroys its AnimationManager.
        // One<Director>() still finds exactly one Director.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<DontDestroy>());
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<AnimationManager>());
        One<Director>().LoadPreviousScene();
        Engine.Step(0.1f);
        Assert.Equal("First", Application.loadedLevelName);
        // Reloading the first scene adds a new DontDestroy beside the kept one, giving 2.
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<DontDestroy>().Length);
        // Before the first scene and by an unknown name nothing loads.
        One<Director>().LoadPreviousScene();
        // "Third" was never registered.
        One<Director>().LoadLevel("Third");
        Engine.Step(0.1f);
        Assert.Equal("First", Application.loadedLevelName);
        // Loading by a registered name works from any scene.
        One<Director>().LoadLevel("Second");
        Engine.Step(0.1f);
        Assert.Equal("Second", Application.loadedLevelName);
    }

    [Fact]
    public void EffectsSpinScrollTheirTextureAndSpawnLate()
    {
        Engine.Reset();
        Engine.RegisterScene("Effects", roots =>
        {
            // The roots follow the order of the type list: RotateXYZ, UV, UVScroller, then EFPlay.
            roots[0].GetComponent<RotateXYZ>().ZSpeed = 90f;
            roots[1].GetComponent<UV>().m_offset = new Vector2(0.25f, 0.5f);
            roots[2].GetComponent<UVScroller>().scrollSpeedX = 0.5f;
            roots[2].GetComponent<UVScroller>().scrollSpeedY = -0.5f;
            roots[3].GetComponent<EFPlay>().waitTime = 1f;
            roots[3].transform.position = new Vector3(3f, 4f, 0f);
        }, typeof(RotateXYZ), typeof(UV), typeof(UVScroller), typeof(EFPlay));
        Application.LoadLevel("Effects");
        Engine.Run(0.9f);
        EFPlay effect = One<EFPlay>();
        // Well before waitTime has passed, the effect already has one child.
        Assert.Equal(1, effect.transform.childCount);
        Engine.Run(1.3f);
        // By now 0.9 + 1.3 = 2.2 seconds have run, so 90 degrees per second gives 198 degrees,
        // checked to 2 decimals.
        Assert.Equal(90f * 2.2f, One<RotateXYZ>().transform.eulerAngles.z, 2);
        // UV sets a fixed offset, which stays at (0.25, 0.5).
        Assert.Equal(new Vector2(0.25f, 0.5f), One<UV>().renderer.material.GetTextureOffset("_MainTex"));
        // 1.1 and -1.1 wrap to 0.1 and -0.1.
        UVScroller scroller = One<UVScroller>();
        Vector2 offset = scroller.renderer.material.GetTextureOffset("_MainTex");
        Assert.Equal(0.1f, offset.x, 3);
        Assert.Equal(-0.1f, offset.y, 3);
        // With the renderer disabled the offset must not move during another second.
        scroller.renderer.enabled = false;
        Engine.Run(1f);
        Assert.Equal(offset, scroller.renderer.material.GetTextureOffset("_MainTex"));
        // A second child now exists. EFPrefab is parented to the effect and placed at the effect's
        // position (3, 4, 0).
        Assert.Equal(2, effect.transform.childCount);
        Assert.Same(effect.transform, effect.EFPrefab.transform.parent);
        Assert.Equal(new Vector3(3f, 4f, 0f), effect.EFPrefab.transform.position);
    }

    [Fact]
    public void FollowerWaitsThenCatchesUpAndCharacterLandsStaysAndLeaves()
    {
        Engine.Reset();
        GameObject target = new GameObject("target");
        target.transform.position = new Vector3(0f, 100f, 0f);
        GameObject follower = new GameObject("follower");
        // The follower starts at the origin with a 0.5 second delay, so after 0.4 seconds it has
        // not moved.
        FollowTarget.Follow(follower, target, 0.5f);
        Engine.Run(0.4f);
        Assert.Equal(Vector3.zero, follower.transform.position);
        Engine.Run(2f);
        // In both catch-ups the follower ends 20 above the target's y: a target at 100 gives 120,
        // and later a target at 0 gives 20.
        Assert.Equal(new Vector3(0f, 120f, 0f), follower.transform.position);
        // Hidden, it stops following until Follow is called again.
        follower.SetActive(false);
        follower.SetActive(true);
        target.transform.position = Vector3.zero;
        Engine.Run(1f);
        Assert.Equal(120f, follower.transform.position.y);
        FollowTarget.Follow(follower, target, 0f);
        Engine.Run(1f);
        Assert.Equal(20f, follower.transform.position.y);

        GameObject ground = new GameObject("ground");
        // The box is 1 high around the ground's origin, so its top face lies at y 0.5.
        ground.AddComponent<BoxCollider>().size = new Vector3(10f, 1f, 1f);
        GameObject character = new GameObject("character");
        character.transform.position = new Vector3(0f, 3f, 0f);
        MyCharacterController controller = character.AddComponent<MyCharacterController>();
        controller.MinDistance = 1f;
        controller.MaxDistance = 5f;
        List<string> contacts = character.AddComponent<ContactLog>().Messages;
        // One frame runs before the first Move.
        Engine.Step(0.1f);
        controller.Move(new Vector3(0f, -1f, 0f));
        Assert.Equal(2f, character.transform.position.y);
        controller.Move(new Vector3(0f, -0.8f, 0f));
        // The 0.8 step is cut short at 1.5, which is MinDistance 1 above the box top at 0.5.
        Assert.Equal(1.5f, character.transform.position.y, 4);
        controller.Move(new Vector3(0f, -0.2f, 0f));
        controller.Move(new Vector3(0f, 3f, 0f));
        controller.Move(new Vector3(20f, 0f, 0f));
        // The three moves of -0.2, +3 and +20 along x produce exactly enter, stay and exit, in
        // that order. The exit message carries no name.
        Assert.Equal(new[] { "OnColliderEnter ground", "OnColliderStay ground", "OnColliderExit" }, contacts);
        // 1.5 + 3 gives 4.5, and the sideways move past the 10-wide box keeps that height.
        Assert.Equal(new Vector3(20f, 4.5f, 0f), character.transform.position);
    }

    [Fact]
    public void CountChangeShowsTheDifferenceThenRollsAtTheAnimationsEnd()
    {
        Engine.Reset();
        Engine.RegisterScene("Count", typeof(NumChangeAnim));
        Application.LoadLevel("Count");
        Engine.Step(0.1f);
        NumChangeAnim count = One<NumChangeAnim>();
        // The difference is signed in the text: -10 shows as "-10" and 50 shows as "+50". The
        // current count stays hidden while the clip plays.
        count.ChangeCount(140, -10);
        Assert.Equal("-10", count.AddCount.text);
        count.ChangeCount(150, 50);
        Assert.Equal("+50", count.AddCount.text);
        Assert.False(count.CrtCount.gameObject.activeSelf);
        Assert.NotNull(count.animation.LastPlayed);
        // The clip's end event.
        count.SendMessage("AnimEnd");
        Assert.True(count.CrtCount.gameObject.activeSelf);
        // At the clip's end the shown count starts from 150 - 50 = 100.
        Assert.Equal("100", count.CrtCount.text);
        Engine.Run(0.5f);
        // Half a second later the count lies strictly between 100 and 150, so it rolls up over
        // time.
        Assert.InRange(int.Parse(count.CrtCount.text), 101, 149);
        Engine.Run(1f);
        count.SendMessage("AnimEnd");
        Engine.Run(0.5f);
        // After the second end event the count settles on the target, 150.
        Assert.Equal("150", count.CrtCount.text);
    }

    [Fact]
    public void MeshBakerHoldsTheMovedObjects()
    {
        Engine.Reset();
        Engine.RegisterScene("Meshes", roots =>
        {
            // The roots are MB_Example, then two movers. Only roots[2] is set to axis 1; roots[1]
            // keeps its default axis.
            roots[2].GetComponent<MB_ExampleMover>().axis = 1;
            roots[0].GetComponent<MB_Example>().objsToCombine = new[] { roots[1], roots[2] };
        }, typeof(MB_Example), typeof(MB_ExampleMover), typeof(MB_ExampleMover));
        Application.LoadLevel("Meshes");
        Engine.Run(1f);
        MB_Example example = One<MB_Example>();
        // After one second the baker's list is the same set of objects the example was given to
        // combine.
        Assert.Equal(example.objsToCombine, example.meshbaker.objsToMesh);
        // Time.time is read after the run, so it matches the last frame's time. The default mover
        // swings x, the axis-1 mover swings y, and the other two coordinates stay at 5.
        float wave = 5f * Mathf.Sin(Time.time);
        Assert.Equal(new Vector3(wave, 5f, 5f), example.objsToCombine[0].transform.position);
        Assert.Equal(new Vector3(5f, wave, 5f), example.objsToCombine[1].transform.position);
    }

    [Fact]
    public void ItemsAreEquippedByIdOrAtRandomAndASlotSwapsWhatItHolds()
    {
        Engine.Reset();
        // draggedItem is static, so it is cleared before the scene loads.
        UIItemSlot.draggedItem = null;
        // A level range of 3 to 3 makes the equipped item's level exactly 3.
        InvBaseItem helmet = new InvBaseItem { id16 = 5, slot = InvBaseItem.Slot.Head, minItemLevel = 3, maxItemLevel = 3 };
        Engine.RegisterScene("Inventory", roots =>
        {
            roots[0].GetComponent<InvDatabase>().databaseID = 1;
            roots[0].GetComponent<InvDatabase>().items.Add(helmet);
            // (1 << 16) + 5 = 65541 puts database 1 in the high 16 bits and item 5 in the low 16
            // bits, which selects the helmet added above.
            roots[1].GetComponent<EquipItems>().itemIDs = new[] { (1 << 16) + 5, 999 };
            // The slot shares EquipRandomItem's equipment, so what the random equip puts on shows
            // in the slot.
            roots[3].GetComponent<UIEquipmentSlot>().equipment = roots[2].GetComponent<EquipRandomItem>().equipment;
            roots[3].GetComponent<UIEquipmentSlot>().slot = InvBaseItem.Slot.Head;
        }, typeof(InvDatabase), typeof(EquipItems), typeof(EquipRandomItem), typeof(UIEquipmentSlot));
        Application.LoadLevel("Inventory");
        Engine.Step(0.1f);
        GameObject wearer = GameObject.Find("EquipItems");
        // Once it has equipped its items, EquipItems is gone from its object.
        Assert.Null(wearer.GetComponent<EquipItems>());
        InvGameItem worn = wearer.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Head);
        Assert.Same(helmet, worn.baseItem);
        Assert.Equal(3, worn.itemLevel);

        InvEquipment equipment = One<EquipRandomItem>().equipment;
        GameObject slot = GameObject.Find("UIEquipmentSlot");
        // Clicking the empty slot picks nothing up.
        slot.SendMessage("OnClick");
        Assert.Null(UIItemSlot.draggedItem);
        GameObject.Find("EquipRandomItem").SendMessage("OnClick");
        InvGameItem picked = equipment.GetItem(InvBaseItem.Slot.Head);
        Assert.Same(helmet, picked.baseItem);
        // The first click on the full slot lifts the item into draggedItem and empties the slot.
        // The second click puts it back and clears draggedItem.
        slot.SendMessage("OnClick");
        Assert.Same(picked, UIItemSlot.draggedItem);
        Assert.Null(equipment.GetItem(InvBaseItem.Slot.Head));
        slot.SendMessage("OnClick");
        Assert.Same(picked, equipment.GetItem(InvBaseItem.Slot.Head));
        Assert.Null(UIItemSlot.draggedItem);
    }

    private static T One<T>() where T : Component
    {
        // Fails unless exactly one instance exists.
        return Assert.Single(UnityEngine.Object.FindObjectsOfType<T>());
    }

    /// <summary>What the character's own scripts would answer to the controller's contact messages.</summary>
    private class ContactLog : MonoBehaviour
    {
        /// <summary>
        /// The messages are kept in the order the controller sends them.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        private void OnColliderEnter(RaycastHit hit) { Messages.Add("OnColliderEnter " + hit.transform.name); }

        private void OnColliderStay(RaycastHit hit) { Messages.Add("OnColliderStay " + hit.transform.name); }

        private void OnColliderExit(RaycastHit hit) { Messages.Add("OnColliderExit"); }
    }
}
