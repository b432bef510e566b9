using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Builds the game's scene as the editor would: the objects, their components and the fields an
/// inspector sets. Prefabs are kept inactive. The start and the tests both use it.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        var scene = new List<GameObject>();
        GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
        {
            var o = new GameObject(name) { tag = tag };
            o.SetActive(false);
            o.transform.position = new Vector3(x, y, 0);
            scene.Add(o);
            return o;
        }
        GameObject Prefab(string name, string tag = "Untagged")
        {
            GameObject o = Obj(name, 0, 0, tag);
            scene.Remove(o);
            return o;
        }
        AudioClip Clip(string name) => new AudioClip { name = name };
        Button Btn(string name, UnityAction click)
        {
            Button b = Obj(name).AddComponent<Button>();
            b.onClick.AddListener(click);
            return b;
        }

        GameObject camera = Obj("Camera");
        Human_Manager manager = camera.AddComponent<Human_Manager>();
        camera.AddComponent<CameraShake>();
        camera.AddComponent<AudioSource>();
        Set(camera.AddComponent<AudioManager>(), "Sounds", new[] { Clip("HumanLaser"), Clip("ShipExplosion") });
        Obj("SaveLoad").AddComponent<SaveLoad>();
        Obj("ShuttleDeathAudioSource").AddComponent<AudioSource>();

        Obj("Alien", 0, -3, "Alien");
        Set(manager, "ShotOrigin", new[] { Obj("RightPistolBone", 0.5f, -3), Obj("LeftPistolBone", -0.5f, -3) });
        Set(manager, "Shot", Prefab("Shot", "Shot"));

        GameObject ship = Obj("MotherShip", 0, 5);
        ship.AddComponent<Animator>();
        MotherShipHealth health = ship.AddComponent<MotherShipHealth>();
        Slider hp = Obj("ShipHealthSlider").AddComponent<Slider>();
        hp.maxValue = 1000;
        Set(health, "Health", hp);
        Set(health, "HealthText", Obj("ShipHealthText").AddComponent<Text>());
        var organs = new List<GameObject>();
        foreach (string organ in new[] { "Brain", "Eyes", "Intestine", "Heart", "Uterus", "Limb", "ShipParts", "Eye" })
        {
            GameObject o = Prefab(organ);
            o.AddComponent<Rigidbody2D>();
            o.AddComponent<OrganDestroyer>();
            organs.Add(o);
        }
        Set(health, "Organs", organs.ToArray());
        ParticleSystem explosion = Prefab("Explosion").AddComponent<ParticleSystem>();
        Set(health, "Explosion", explosion);
        Set(health, "Smoke", Prefab("Smoke").AddComponent<ParticleSystem>());
        Set(health, "DeathAudio", new[] { Clip("Death0"), Clip("Death1"), Clip("Death2"), Clip("Death3") });
        MotherShipFire fire = ship.AddComponent<MotherShipFire>();
        Set(fire, "LaserOrigin", new[] { Obj("LaserOrigin1", -1, 4), Obj("LaserOrigin2", 1, 4) });
        Set(fire, "Laser", Prefab("Laser", "Laser"));
        Set(fire, "LaserAudio", Clip("Laser"));

        GameObject shield = Obj("Shield", 0, -3);
        shield.AddComponent<Animator>();
        shield.AddComponent<ShieldHit>();
        Obj("Joystick", 100, 100).AddComponent<MyJoySticks>();
        MyJoySticks aim = Obj("Joystick2", 700, 100).AddComponent<MyJoySticks>();
        aim.horizontalAxisName = "Horizontal_2";
        aim.verticalAxisName = "Vertical_2";
        Obj("UBombButton").AddComponent<Button>().gameObject.AddComponent<UBombButton>();
        Obj("AdButton").AddComponent<Button>().gameObject.AddComponent<UnityAdsButton>();

        OrganValues values = Obj("OrganValues").AddComponent<OrganValues>();
        foreach (FieldInfo f in typeof(OrganValues).GetFields())
        {
            if (f.FieldType == typeof(Text)) { f.SetValue(values, Obj(f.Name + "Text").AddComponent<Text>()); }
            if (f.FieldType == typeof(Slider)) { f.SetValue(values, Obj(f.Name + "Slider").AddComponent<Slider>()); }
        }
        values.Health.maxValue = 14;
        values.Damage.maxValue = 10;
        values.RoF.maxValue = 10;
        values.Bomb.maxValue = 3;
        values.Shield.maxValue = 10;
        values.HealthB = Btn("HealthB", values.UpHealth);
        values.DamageB = Btn("DamageB", values.UpDamage);
        values.RoFB = Btn("RoFB", values.UpRateOfFire);
        values.BombB = Btn("BombB", values.UpBombs);
        values.ShieldB = Btn("ShieldB", values.UpShield);
        Btn("UpdateValuesButton", values.UpdateValues);
        Btn("UpgradesButton", Obj("Upgrades").AddComponent<Upgrades>().UpHealth);

        PanelController panels = Obj("PanelController").AddComponent<PanelController>();
        panels.Panels = new[] { Obj("ShopPanel"), Obj("PausePanel") };
        foreach (GameObject p in panels.Panels)
        {
            p.AddComponent<Animator>();
            p.AddComponent<PanelDisable>();
        }
        Btn("CloseButton", panels.Disable);

        GameObject bomb = Prefab("MotherShipBomb");
        bomb.AddComponent<SpriteRenderer>();
        bomb.AddComponent<AudioSource>();
        MotherShipBomb bombScript = bomb.AddComponent<MotherShipBomb>();
        bombScript.Explosion = explosion;
        bombScript.Sound = Clip("BombExplosion");
        GameObject motherBomb = Prefab("MotherBomb");
        motherBomb.AddComponent<MotherBomb>().MBomb = motherBomb;

        foreach (GameObject o in scene) { o.SetActive(true); }
        panels.Panels[1].SetActive(false);
    }

    /// <summary>Sets a field or property as the inspector does, whatever its visibility; text is converted.</summary>
    public static void Set(object target, string name, object value)
    {
        MemberInfo m = Member(target, name);
        System.Type type = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
        if (value is string s && type != typeof(string))
        {
            value = type.IsEnum ? System.Enum.Parse(type, s) : System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
        }
        if (m is FieldInfo field) { field.SetValue(target, value); } else { ((PropertyInfo)m).SetValue(target, value); }
    }

    /// <summary>Reads a field or property as the inspector does, whatever its visibility.</summary>
    public static object Get(object target, string name)
    {
        MemberInfo m = Member(target, name);
        return m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);
    }

    static MemberInfo Member(object target, string name)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (System.Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MemberInfo m = (MemberInfo)t.GetField(name, all) ?? t.GetProperty(name, all);
            if (m != null) { return m; }
        }
        throw new KeyNotFoundException(target.GetType().Name + " has no " + name);
    }

    /// <summary>Steps frames at 60 a second for that many seconds.</summary>
    public static void Wait(float seconds)
    {
        for (int i = (int)System.Math.Round(seconds * 60); i > 0; i--) { Host.Frame(1 / 60f); }
    }

    /// <summary>Any object of the scene by name, prefabs and inactive objects included; null when none.</summary>
    public static GameObject Obj(string name) => Host.objects.Find(o => o.name == name);

    /// <summary>A collider with that tag touches the target's trigger (enters it, or stays).</summary>
    public static void Touch(GameObject target, string tag, bool stay = false)
    {
        var other = new GameObject("Collider") { tag = tag };
        other.SetActive(false);
        target.SendMessage(stay ? "OnTriggerStay2D" : "OnTriggerEnter2D", other.AddComponent<Collider2D>());
        Object.Destroy(other);
    }
}
