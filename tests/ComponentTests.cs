/*
 * Tests the game's small components one at a time: most open a Play session, add a component to a
 * new object, step time with a short wait and read back the scale, rotation, rect or text it set.
 * The last two call data and random helpers directly, with no scene.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The small components, each doing what its code says, in a loaded scene.</summary>
public class ComponentTests
{
    /// <summary>
    /// Position is set before the component is added, so the component starts at that spot; z stays
    /// 0.
    /// </summary>
    static T Make<T>(float x = 0, float y = 0) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    [Fact]
    public void WallsSnapToTheScreenEdgesAndCirclesTurn()
    {
        using (Play play = new Play())
        {
            Assert.Equal(-200f, GameObject.Find("LeftWall").transform.position.x, 3);
            Assert.Equal(200f, GameObject.Find("RightWall").transform.position.x, 3);
            Circle circle = Make<Circle>();
            play.Run("wait 0.0167");
            // One 0.0167 s wait should turn the circle -2 degrees about z; only z and w are
            // compared, since a z-only turn leaves x and y at 0.
            Assert.Equal(Quaternion.Euler(0, 0, -2).z, circle.transform.localRotation.z, 5);
            Assert.Equal(Quaternion.Euler(0, 0, -2).w, circle.transform.localRotation.w, 5);
        }
    }

    [Fact]
    public void AnchorKeepsTheMarginsOfTheReferenceLayout()
    {
        using (Play play = new Play())
        {
            GameObject go = new GameObject("anchored");
            // The margins carry over: 1000-700-50 = 250 right and 600-500-50 = 50 top in the
            // layout, and 800-500-50 = 250 and 480-380-50 = 50 on the 800 by 480 screen.
            go.AddComponent<GUITexture>().pixelInset = new Rect(700, 500, 50, 50);
            Anchor right = go.AddComponent<Anchor>();
            right.RightTopAlign = true;
            right.defaultWidth = 1000;
            right.defaultHeight = 600;
            play.Run("wait 0.0167");
            Assert.Equal(new Rect(500, 380, 50, 50), go.guiTexture.pixelInset);
        }
    }

    [Fact]
    public void ScaleComponentsShowOnlyInsideTheirBands()
    {
        using (Play play = new Play())
        {
            // The expected scales mark the bands by y: Scale0_1 hides at -80 only, G1 shows at 34
            // and hides at 35, G2 hides at 0 but not at ±50; high keeps its preset 2.
            Scale0_1 low = Make<Scale0_1>(0, -80), mid = Make<Scale0_1>(0, 0), high = Make<Scale0_1>(0, 80);
            high.transform.localScale = new Vector3(2, 2, 2);
            Scale0_1G1 g1In = Make<Scale0_1G1>(0, 34), g1Out = Make<Scale0_1G1>(0, 35);
            Scale0_1G2 g2Upper = Make<Scale0_1G2>(0, 50), g2Lower = Make<Scale0_1G2>(0, -50), g2Gap = Make<Scale0_1G2>(0, 0);
            play.Run("wait 0.0167");
            Assert.Equal(Vector3.zero, low.transform.localScale);
            Assert.Equal(Vector3.one, mid.transform.localScale);
            Assert.Equal(new Vector3(2, 2, 2), high.transform.localScale);
            Assert.Equal(Vector3.one, g1In.transform.localScale);
            Assert.Equal(Vector3.zero, g1Out.transform.localScale);
            Assert.Equal(Vector3.one, g2Upper.transform.localScale);
            Assert.Equal(Vector3.one, g2Lower.transform.localScale);
            Assert.Equal(Vector3.zero, g2Gap.transform.localScale);
        }
    }

    [Fact]
    public void ViewportCameraFollowsItsCorners()
    {
        using (Play play = new Play())
        {
            GameObject go = new GameObject("viewport");
            Camera cam = go.AddComponent<Camera>();
            UIViewport viewport = go.AddComponent<UIViewport>();
            viewport.topLeft = new GameObject("tl").transform;
            viewport.topLeft.position = new Vector3(-100, 60, 0);
            viewport.bottomRight = new GameObject("br").transform;
            viewport.bottomRight.position = new Vector3(100, -60, 0);
            viewport.fullSize = 2;
            play.Run("wait 0.0167");
            // Corners at x ±100 and y ±60 must map to the middle half of the screen each way; the
            // size of 1 is fullSize 2 times that 0.5 height.
            Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), cam.rect);
            Assert.Equal(1f, cam.orthographicSize);
        }
    }

    [Fact]
    public void RollingNumberReachesItsAimAndReportsBadText()
    {
        using (Play play = new Play())
        {
            Time.timeScale = 1;
            UILabel label = Make<UILabel>();
            label.text = "0";
            Beh_DNumber number = label.gameObject.AddComponent<Beh_DNumber>();
            number.Set(100);
            play.Run("wait 0.6");
            // After 0.6 s the number is still rolling, between 30 and 70, and 1.2 s later it lands
            // exactly on 100.
            Assert.InRange(int.Parse(label.text), 30, 70);
            play.Run("wait 1.2");
            Assert.Equal("100", label.text);

            label.text = "abc";
            bool failed = false;
            // Text that no longer parses must fire the fourth argument before Set returns, as the
            // check follows at once.
            number.Set(5, null, null, () => failed = true);
            Assert.True(failed);
            Beh_DNumber.setDNumber("7", label);
            Assert.Equal("7", label.text);
            number.canNegative = false;
            number.setText("-3");
            Assert.Equal("7", label.text);
        }
    }

    [Fact]
    public void BarsFollowTheClockAndTheBoomMeter()
    {
        using (Play play = new Play())
        {
            GameManager_FT.Instance.gameMode = GameManager_FT.GameMode.LimitTime;
            Global_FT.time_game = 30;
            Global_FT.boom_count = 50;
            TimeBar time = Make<TimeBar>();
            BoomBar boom = Make<BoomBar>();
            play.Run("wait 0.0167");
            // Half of the 60 s limit and half of the 100-point meter each give x scale 5.
            Assert.Equal(5f, time.transform.localScale.x, 3);
            Assert.Equal(5f, boom.transform.localScale.x, 3);
        }
    }

    [Fact]
    public void DebugComponentClearsTheSaves()
    {
        using (Play play = new Play())
        {
            Assert.True(PlayerPrefs.HasKey("archive_newPlayer"));
            Make<debug>();
            play.Run("wait 0.0167");
            Assert.False(PlayerPrefs.HasKey("archive_newPlayer"));
            // After the wipe, Restart brings back the 2 DJ_3 items of a new save.
            play.Restart();
            Assert.Equal(2, Service.getInstance().p_getItemCount("DJ_3"));
        }
    }

    [Fact]
    public void DevToolsWriteAndReadXmlAndCopyPlainFields()
    {
        Vo_Role role = new Vo_Role { id = "R_9", name = "Test", addSpeed = 0.5f, des = "d" };
        Vo_Role back = (Vo_Role)DevTools.Deserialize(DevTools.Serializer(role), typeof(Vo_Role));
        Assert.Equal(("R_9", "Test", 0.5f, "d"), (back.id, back.name, back.addSpeed, back.des));
        Vo_Item item = new Vo_Item { id = "DJ_9", itemValue = 12 };
        Assert.Equal(12, item.cloneVo().itemValue);
        Assert.Equal("DJ_9", DevTools.copy(item, new Vo_Item()).id);
        Assert.Null(DevTools.readFileXml("missing"));
    }

    [Fact]
    public void RandomFactoryStaysInItsRanges()
    {
        RamdonFactory random = RamdonFactory.instance();
        Assert.Same(random, RamdonFactory.instance());
        for (int i = 0; i < 200; i++)
        {
            // Over 200 draws the integer upper bound is never reached, getRandom_f stays under 2,
            // and prob(0) and prob(100) never and always pass.
            Assert.InRange(random.getRandom(3, 5), 3, 4);
            Assert.InRange(random.getRandomGUID(3, 5), 3, 4);
            float f = random.getRandom_f(2f);
            Assert.True(f >= 0f && f < 2f);
            Assert.InRange(random.getRandom_f_GUID(2f), 0f, 2f);
            Assert.False(random.prob(0));
            Assert.True(random.prob(100));
        }
        Assert.Equal(8.0, random.mathPow(2, 3));
    }
}
