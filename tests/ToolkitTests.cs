/*
 * Each test builds a component's GameObjects by hand, sets its serialized fields the way a scene
 * would, calls one method and checks what it shows. Wire sets those fields by reflection and Child
 * adds a named child carrying a component. NumItem must turn a number into digit sprites laid out
 * in a row. DropNum must total what it is given and restart its scale tween on each Add. The login
 * reply must parse into a server list that ServerListItem can display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The UI toolkit and JSON stand-ins as first-commit items use them: NumItem's digit table, DropNum's pop tween, and the login's server list.
public class ToolkitTests
{
    // What Unity's scene files do: set a script's serialized field.
    static void Wire(Component target, string field, object value)
    {
        // The field must be declared on the component's own type, because these flags do not find
        // private fields of a base class. If the name does not match, GetField returns null and
        // SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    [Fact]
    public void NumItemPlacesItsShownDigitsInARowOfTheTable()
    {
        GameObject root = new GameObject("NumItem");
        NumItem item = root.AddComponent<NumItem>();
        NGUITable table = Child<NGUITable>(root, "m_Table");
        table.cellWidth = 30f;
        List<NGUISprite> digits = new List<NGUISprite>();
        for (int i = 0; i < 5; i++)
        {
            digits.Add(Child<NGUISprite>(table.gameObject, "digit" + i));
            // The digits start far from the row, so any digit NumItem does not place keeps x =
            // 500.
            digits[i].transform.localPosition = new Vector3(500f, 500f, 0f);
        }
        Wire(item, "m_Table", table);
        Wire(item, "m_NumList", digits);
        item.m_Prefix = "num_";

        item.Set(307);

        // Each digit of 307 becomes prefix plus digit, most significant first. Only three of the
        // five sprites are used, and the fourth is hidden.
        Assert.Equal(new[] { "num_3", "num_0", "num_7" }, digits.Take(3).Select(d => d.spriteName));
        Assert.False(digits[3].gameObject.activeSelf);
        for (int i = 0; i < 3; i++)
        {
            // The placed digits step by cellWidth: 0, 30 and 60.
            Assert.Equal(30f * i, digits[i].transform.localPosition.x);
            Assert.Equal(0f, digits[i].transform.localPosition.y);
        }
        Assert.Equal(500f, digits[3].transform.localPosition.x);   // hidden digits are not placed
    }

    [Fact]
    public void DropNumRestartsItsPopAndTheTweenCallsBackOnceItHasRun()
    {
        GameObject root = new GameObject("DropNum");
        DropNum drop = root.AddComponent<DropNum>();
        NGUILabel label = Child<NGUILabel>(root, "m_NumText");
        TweenScale pop = label.gameObject.AddComponent<TweenScale>();
        pop.from = new Vector3(2f, 2f, 1f);
        pop.to = Vector3.one;
        pop.duration = 0.5f;
        pop.enabled = false;
        Wire(drop, "m_NumText", label);
        Wire(drop, "m_Icon", Child<NGUISprite>(root, "m_Icon"));
        Wire(drop, "m_AddTween", pop);
        int finished = 0;
        pop.onFinished += t => finished++;
        Engine.Step(0.1f);

        drop.Add(5);
        Assert.Equal(2f, label.transform.localScale.x);
        Engine.Step(0.3f);
        drop.Add(3);                                // restarts the pop
        Assert.Equal(2f, label.transform.localScale.x);
        // Only 0.3 s have passed since the restart, short of the 0.5 s duration, so the pop has
        // not finished. Without the restart, the first pop would be 0.6 s old here and would have
        // finished.
        Engine.Step(0.3f);
        Assert.Equal(0, finished);
        // Two more steps bring the restarted pop to 0.9 s. The single count shows the interrupted
        // first pop never called back.
        Engine.Step(0.3f);
        Engine.Step(0.3f);

        // The label shows the running total, 5 + 3.
        Assert.Equal("8", label.text);
        Assert.Equal(1, finished);
        Assert.Equal(Vector3.one, label.transform.localScale);
        Assert.False(pop.enabled);
    }

    [Fact]
    public void ServerListOfTheLoginReplyReadsBackIntoListItems()
    {
        // Alpha's role is a JSON text nested in a string, and Beta has no role at all.
        string reply = "{\"state\":\"success\",\"uid\":\"1001\",\"token\":\"t0k\",\"server\":["
            + "{\"id\":1,\"name\":\"Alpha\",\"state\":0,\"role\":\"{\\\"nickname\\\":\\\"Mira\\\"}\"},"
            + "{\"id\":2,\"name\":\"Beta\",\"state\":1}]}";

        JSONObject json = JSONConvert.DeserializeObject(reply);          // as ChargeWeb.parseServerList
        Assert.Equal("success", json["state"].ToString());
        string serverList = json["server"].ToString();                  // handed on to Panel_StartNew.onGetServerlist
        JSONArray servers = JSONConvert.DeserializeArray(serverList);
        // Serializing the parsed array again gives back exactly the text it was read from.
        Assert.Equal(serverList, servers.ToString());
        JSONObject alpha = (JSONObject)servers[0];
        Assert.Equal(1, int.Parse(alpha["id"].ToString()));
        // A server with no role key gives an empty nickname.
        Assert.Equal("", ServerListItem.GetRoleNickName((JSONObject)servers[1]));

        ServerListItem item = new GameObject("ServerItem").AddComponent<ServerListItem>();
        NGUILabel name = Child<NGUILabel>(item.gameObject, "m_NameText"), status = Child<NGUILabel>(item.gameObject, "m_StatusText");
        Wire(item, "m_NameText", name);
        Wire(item, "m_StatusText", status);
        item.Set(alpha, true);

        Assert.Equal("Alpha", name.text);
        Assert.Equal("Mira", status.text);
        Assert.Equal(Color.green, name.color);
    }
}
