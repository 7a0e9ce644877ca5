using System;

// Starts the game in "menu" and reads the person's commands from standard input, one a line.
Host.Host.Start();
Console.WriteLine("started; scene " + UnityEngine.Engine.SceneName);
string line;
while ((line = Console.ReadLine()) != null)
{
    string said = Host.Host.Run(line);
    if (said != "") Console.WriteLine("> " + said);
}
