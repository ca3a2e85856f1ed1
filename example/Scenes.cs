using UnityEngine;

// The two scenes that the scripts load, built as the Unity editor held them, with blank placeholders for the art.
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("mainmenu", () => new GameObject("mainmenu").AddComponent<mainmenu>());
        Engine.Register("level", Level);
    }

    static void Level()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        userGUI gui = player.AddComponent<userGUI>();
        character cCon = player.AddComponent<character>();
        // AddComponent fills in no fields, so the scripts' references are assigned by hand.
        cCon.uCharControler = player.AddComponent<CharacterController>();
        MouseLook m1 = player.AddComponent<MouseLook>();
        GameObject cam = new GameObject("Main Camera");
        cam.transform.localPosition = new Vector3(0, 1, 0);
        cam.transform.SetParent(player.transform);
        MouseLook m2 = cam.AddComponent<MouseLook>();
        cam.AddComponent<light>().l = cam.AddComponent<Light>();

        GameObject g = new GameObject("Global") { tag = "Global" };
        gui.glob = g.AddComponent<Global>();
        gui.glob.player = player;
        gui.glob.cCon = cCon;
        gui.glob.camMain = cam;
        gui.glob.m1 = m1;
        gui.glob.m2 = m2;

        // Triggers of freeBlock, oneBlock, twoBlock, finBlock and the start block.
        GameObject[] t = { Block("freeBlock"), Block("oneBlock"), Block("twoBlock"), Block("finBlock"), Block("startBlock") };
        t[3].AddComponent<finish>();
        // The finish trigger (index 3) gets no generation, but the start block (index 4) does.
        foreach (int i in new[] { 0, 1, 2, 4 })
        {
            generation gen = t[i].AddComponent<generation>();
            // Each reference is the floor, the trigger's parent, so Instantiate copies the floor
            // together with its trigger.
            gen.freeBlock = t[0].transform.parent.gameObject;
            gen.oneBlock = t[1].transform.parent.gameObject;
            gen.twoBlock = t[2].transform.parent.gameObject;
            gen.finBlock = t[3].transform.parent.gameObject;
        }
        // All five blocks share the origin. Only the first four leave the scene as prefabs, so the
        // start block is the one the player stands in.
        for (int i = 0; i < 4; i++)
            Engine.Prefab(t[i].transform.parent.gameObject);
    }

    // A 10 x 10 floor collider at the origin with a child trigger of the same size; returns the trigger.
    static GameObject Block(string name)
    {
        GameObject floor = new GameObject(name), trigger = new GameObject("trigger");
        floor.AddComponent<Collider>().size = new Vector3(10, 1, 10);
        trigger.transform.SetParent(floor.transform);
        Collider c = trigger.AddComponent<Collider>();
        c.size = new Vector3(10, 1, 10);
        c.isTrigger = true;
        return trigger;
    }
}
