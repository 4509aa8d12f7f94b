// The start: stands in for pressing Play in Unity. Builds the level, then each line of standard input
// is one frame of a tenth of a second, naming the keys held in it ("D", "D Space", "F"; empty: none);
// "click N" clicks answer button N of the quiz. After each frame, one line of what a player sees.
using UnityEngine;
using UnityEngine.Playables;

Time.captureDeltaTime = 0.1f;
var level = new Level();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var keys = new List<KeyCode>();
    if (words.Length == 2 && words[0] == "click" && int.TryParse(words[1], out var n) && n >= 1 && n <= 4
        && level.boss.answerButtons[n - 1].gameObject.activeSelf && level.boss.quizPanel.activeSelf)
        level.boss.answerButtons[n - 1].onClick.Invoke();
    else
        foreach (var word in words)
            if (Enum.TryParse<KeyCode>(word, true, out var key) && !int.TryParse(word, out _)) keys.Add(key);
            else Console.WriteLine($"unknown key: {word}");

    var wasPlaying = level.director.state == PlayState.Playing;
    StandIn.Frame(keys.ToArray());
    if (!wasPlaying && level.director.state == PlayState.Playing) Console.WriteLine("Cutscene playing: the Ratoboss is defeated");
    Console.WriteLine(level.Show());
}
