/*
 * Builds a garage scene in code and plays it as a player would, then prints what was saved. Two
 * cars, a two-variant bumper on the truck, a fallback item and a garage carrying Shops and BuyDops
 * are all built inactive and wired up first, then switched on together. Messages then select and
 * buy the truck, buy the steel bumper, and call BuyGold. Every saved figure is read back through
 * ObscuredPrefs, which stores its values in PlayerPrefs.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

// Does the host's part for the garage scene: builds its objects inactive, sets their fields and
// loads them, runs frames, clicks the shop's buttons and prints what the scripts stored.
public static class Program
{
    /// <summary>
    /// Creates a new GameObject with one component of type T, for the UI fields and parts that only
    /// need to exist.
    /// </summary>
    static T Part<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    /// <summary>
    /// The car stays inactive until Main switches everything on, so its scripts' Awake does not run
    /// before their fields are set.
    /// </summary>
    static GameObject Car(string name, int protection)
    {
        var car = new GameObject(name);
        car.SetActive(false);
        // NameCAR.Name becomes the prefix of the car's saved keys, so "Truck" gives keys such as
        // "Truck1" and "TruckBumper".
        car.AddComponent<NameCAR>().Name = name;
        var rcc = car.AddComponent<RCC_CarControllerV3>();
        rcc.PROTECTION = new[] { protection };
        // Called only after PROTECTION holds the car's figure (100 for the pickup, 150 for the
        // truck).
        rcc.NewPronection();
        return car;
    }

    public static void Main()
    {
        // Points saves at a file in the temp folder, and DeleteAll wipes any earlier run, so each
        // run starts from an empty save.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "garage-example-playerprefs.txt");
        PlayerPrefs.DeleteAll();

        GameObject pickup = Car("Pickup", 100), truck = Car("Truck", 150);

        // The truck's bumper category: two variants, each shown by its own object.
        var bumper = truck.AddComponent<TestItem>();
        bumper.Nc = truck.GetComponent<NameCAR>();
        bumper.ItemName = "Bumper";
        // The same 3 as PlayerSavePrefs; the output reports the truck as owned when "Truck1" reads
        // back as 3.
        bumper.ItemSavePrefs = 3;
        bumper.Shop = true;
        bumper.Elements = 1;
        bumper.PROTECT = true;
        // One protection figure per variant, in the order of item: Stock 150, Steel 250.
        bumper.PROTECTION = new[] { 150, 250 };
        bumper.item = new[]
        {
            new ittest { Name = "Stock", Stats = "+0", item = new[] { Part<MeshRenderer>("stock bumper").gameObject } },
            new ittest { Name = "Steel", Stats = "+100", PriceMoney = 800, PriceCristal = 4, item = new[] { Part<MeshRenderer>("steel bumper").gameObject } },
        };
        foreach (ittest variant in bumper.item) variant.item[0].transform.parent = truck.transform;

        // Disabled and holding one variant with no objects; it fills both Fakeitem and item until
        // a real category is chosen.
        var fake = Part<TestItem>("no category");
        fake.enabled = false;
        fake.item = new[] { new ittest { Name = "none", item = new GameObject[0] } };

        var garage = new GameObject("Garage");
        garage.SetActive(false);
        var shops = garage.AddComponent<Shops>();
        shops.Player = new[] { pickup, truck };
        shops.MaxPlayerElements = 1;
        shops.PlayerSavePrefs = 3;
        // These arrays are indexed like Player: the pickup is free and the truck costs 3000 money
        // or 20 crystals, both at level 1.
        shops.PriceMoneyPlayer = new[] { 0, 3000 };
        shops.PriceCristalPlayer = new[] { 0, 20 };
        shops.RecuireLVLPlayer = new[] { 1, 1 };
        shops.Fakeitem = shops.item = fake;
        shops.Money = "Money";
        shops.Cristal = "Cristal";
        shops.Protection = Part<Text>("protection"); shops.CarName = Part<Text>("car name"); shops.ItemInfo = Part<Text>("item info");
        shops._Money = Part<Text>("money"); shops._Cristal = Part<Text>("crystals");
        shops.pricemoney = Part<Text>("price money"); shops.pricecristal = Part<Text>("price crystals");
        shops.Info = Part<Text>("info"); shops.Lvl = Part<Text>("level"); shops.Exp = Part<Text>("experience");
        shops.SelectItems = new GameObject("categories"); shops.InterfaceItems = new GameObject("interface"); shops.OnCustomize = new GameObject("customize");
        shops.Left = Part<Button>("left"); shops.Righs = Part<Button>("right"); shops.BuyM = Part<Button>("buy money");
        shops.BuyC = Part<Button>("buy crystals"); shops.Install = Part<Button>("install"); shops.Back = Part<Button>("back");
        shops.BackToMain = Part<Button>("back to main"); shops.StartMap = Part<Button>("start map");
        shops.xpbar = Part<Slider>("xp bar");
        shops.ColorRGB = new[] { Part<Slider>("red"), Part<Slider>("green"), Part<Slider>("blue") };

        var consumables = garage.AddComponent<BuyDops>();
        consumables.RepairKitCol = new[] { Part<Text>("kits"), Part<Text>("kits 2") };
        consumables.CanistrCol = new[] { Part<Text>("canisters"), Part<Text>("canisters 2") };

        // Everything is activated together after all fields are set, and the next frame is run
        // before any message is sent.
        pickup.SetActive(true); truck.SetActive(true); garage.SetActive(true);
        Host.Step();

        // The printed line shows which car Next moved to and the price the shop shows for it.
        garage.SendMessage("Next");
        Host.Step();
        Console.WriteLine("Showing " + shops.CarName.text + ", price " + shops.pricemoney.text);
        garage.SendMessage("_BuyMoney");
        garage.SendMessage("_Install");
        Host.Step();

        // Both messages name "Bumper", the truck's category, and Next then moves within its
        // variants; the printout reads the variant at the shop's index i.
        garage.SendMessage("_OnCustomize", "Bumper");
        garage.SendMessage("poisk", "Bumper");
        garage.SendMessage("Next");
        Host.Step();
        Console.WriteLine("Showing bumper " + bumper.item[shops.i].Name + ", price " + shops.pricemoney.text);
        garage.SendMessage("_BuyMoney");
        garage.SendMessage("_Install");
        Host.Step();

        garage.SendMessage("BuyGold", 0);
        Host.Step();
        // Writes the saved values to the file before they are read back and printed.
        PlayerPrefs.Save();

        Console.WriteLine("Money: " + ObscuredPrefs.GetInt("Money") + ", crystals: " + ObscuredPrefs.GetInt("Cristal"));
        // SelectPlayer is read as an index into Player, so 0 gives the pickup and 1 the truck.
        Console.WriteLine("Truck owned: " + (ObscuredPrefs.GetInt("Truck1") == 3) + ", selected car: " + shops.Player[ObscuredPrefs.GetInt("SelectPlayer")].name);
        // The key joins the car's name and the category's ItemName, and its value is read as an
        // index into bumper.item.
        Console.WriteLine("Installed bumper: " + bumper.item[ObscuredPrefs.GetInt("TruckBumper")].Name + ", " + shops.Protection.text);
        Console.WriteLine("Repair kits: " + ObscuredPrefs.GetInt("RepairKit"));
    }
}
