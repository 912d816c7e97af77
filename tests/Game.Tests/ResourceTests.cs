using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResourceTests
{
    [Fact]
    public void ParsingTheShippedConfigsFinishesAndFillsTheTablesTheJobsRead()
    {
        World.Ready();
        Assert.True(ParseXMLManager.GetInstance().allFinish);
        Assert.Equal(2, NewPropParseXML.GetPropById(20001).propType);
        Assert.NotNull(NewSkillParseXml.GetSkill(1, 0));
        Assert.NotNull(TaskParseXml.GetTaskById(1));
        Assert.NotNull(SignInParseXML.GetSignInByTimes(12, 7));
        Assert.NotNull(PetParseXml.GetPetEntityById(80001));
        Assert.NotEmpty(LandConfigParseXML.GetLandList("1_1_1"));
        Assert.NotEmpty(LandConfigParseXML.GetLandList("200_1"));
    }

    [Fact]
    public void AConfigDecimalReadsTheSameOnADeviceThatWritesADecimalComma()
    {
        World.Ready();
        CultureInfo kept = CultureInfo.CurrentCulture;
        var props = new Dictionary<int, Prop>(NewPropParseXML.propDict);
        var byType = new Dictionary<int, List<Prop>>(NewPropParseXML.propTypeDict);
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            NewPropParseXML.propDict.Clear();
            NewPropParseXML.propTypeDict.Clear();
            new NewPropParseXML().parseXML(new WWW("file://" + Path.Combine(Stand.Root, "data", "Config", "propConfig.xml")));
            Assert.Equal(0.5f, NewPropParseXML.GetPropById(20001).value);
        }
        finally
        {
            CultureInfo.CurrentCulture = kept;
            NewPropParseXML.propDict = props;
            NewPropParseXML.propTypeDict = byType;
        }
    }

    [Fact]
    public void UpdateUnpacksTheConfigsWritesTheVersionsAndDownloadsAgainOnlyForAChangedVersion()
    {
        AgainstAServer(7, (persistent, gets) =>
        {
            Update();
            Assert.Contains(gets, g => g.EndsWith("xmlConfig.zip"));
            Assert.Contains(gets, g => g.EndsWith(ResourcesUpdate.SERVER_CODE_DLL));
            foreach (string file in Directory.GetFiles(Path.Combine(Stand.Root, "data", "Config")))
            {
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(persistent, "Config", Path.GetFileName(file))));
            }
            string written = File.ReadAllText(persistent + ResourcesUpdate.LOCAL_PERSISTENT_VERSION_FILE);
            ParseVersion.GetInstance().LoadVersion(written);
            Assert.Equal(7, ParseVersion.GetInstance().GetResVersionNum());

            gets.Clear();
            Update();
            Assert.DoesNotContain(gets, g => g.EndsWith("xmlConfig.zip"));
            Assert.Contains(gets, g => g.EndsWith("ServerVersion.txt"));
        });
    }

    [Fact]
    public void AFreshInstallWhoseVersionsMatchTheServersFetchesTheBundleAndTheCodeItLacks()
    {
        // LocalVersion.txt's "1.0.0": resources 0, code 0, as the server has them.
        AgainstAServer(0, (persistent, gets) =>
        {
            Update();
            Assert.Contains(gets, g => g.EndsWith("xmlConfig.zip"));
            Assert.Contains(gets, g => g.EndsWith(ResourcesUpdate.SERVER_CODE_DLL));
            Assert.True(File.Exists(Path.Combine(persistent, "Config", "propConfig.xml")));
        });
    }

    // A new persistent folder and a server stand-in serving this resource and code version; the
    // HTTP GETs it logs are collected.
    static void AgainstAServer(int version, System.Action<string, List<string>> run)
    {
        World.Ready();
        string keptPersistent = Host.PersistentDataPath;
        string keptHost = Host.UrlHostMap["res.example"];
        string persistent = Path.Combine(Path.GetTempPath(), "game-update-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(persistent);
        var gets = new List<string>();
        try
        {
            Host.PersistentDataPath = persistent;
            using (var server = new Server.StubServer(resVersion: version, codeVersion: version))
            {
                server.Log = line => { lock (gets) if (line.StartsWith("http GET")) gets.Add(line); };
                server.Start(0, 0, Path.Combine(Stand.Root, "data"));
                Host.UrlHostMap["res.example"] = "127.0.0.1:" + server.HttpPort;
                run(persistent, gets);
            }
        }
        finally
        {
            Host.PersistentDataPath = keptPersistent;
            Host.UrlHostMap["res.example"] = keptHost;
        }
    }

    // The LoadResources scene's update object again, as a new start would create it.
    static void Update()
    {
        GameObject go = null;
        Host.Build(() =>
        {
            go = new GameObject("ResourcesUpdate-again");
            go.AddComponent<ParseVersion>();
            var update = go.AddComponent<ResourcesUpdate>();
            update.child = Blank.Widget("child", go.transform);
            update.root = Blank.Widget("root", go.transform);
        });
        ResourcesUpdate resources = go.GetComponent<ResourcesUpdate>();
        Assert.True(Host.RunUntil(() => resources.bundle != null && !resources.isLoadingCode, 300));
        Object.Destroy(go);
        Host.Frame();
    }
}
