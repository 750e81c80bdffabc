using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, each from a fresh host driven by typed command lines.
public class JobTests
{
    static StringWriter log;

    static string Run(params string[] lines)
    {
        log = new StringWriter();
        Console.SetOut(log);
        Host.Start();
        return More(lines);
    }

    static string Table(params string[] lines) => Run(lines.Prepend("click 300 700").ToArray());

    static string More(params string[] lines)
    {
        var from = log.GetStringBuilder().Length;
        foreach (var line in lines)
            Host.Command(line);
        return log.ToString().Substring(from);
    }

    static int Count(string output, string line) => output.Split('\n').Count(l => l == line);
    static GameObject Find(string name) => GameObject.Find(name);
    static GameObject[] Balls => GameObject.all.Where(g => g.name == "ball(Clone)").ToArray();
    static int Queued => Find("payout").GetComponent<payoutsc>().payco;

    static bool[] Gates() => Enumerable.Range(1, 8)
        .Select(i => Find(i == 1 ? "tablebase/pp" : "tablebase/pp" + i).GetComponent<panelmod1sc>().openflag).ToArray();

    [Fact]
    public void PocketScoresFiveForPointFiveElseFifteen()
    {
        Table("enter pocket5");
        Assert.Equal(20, tokutensc.tokutennco);
        Assert.Equal(1, Queued);
        More("enter pocket15");
        Assert.Equal(35, tokutensc.tokutennco);
        Assert.Equal(4, Queued);
    }
}
