// The start: names the four scenes the game loads and what their roots hold (in Unity, the scene
// files), loads System and hands standard input to the stand-in engine's console front end.
using System;
using Main;
using Title;
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.Define("System", () =>
{
    var system = new GameObject("System");
    system.AddComponent<Initialize>();
    system.AddComponent<WelletecRec>();
});
SceneManager.Define("Sprash", () => new GameObject("Sprash").AddComponent<SprashController>());
SceneManager.Define("Title", () => new GameObject("Title").AddComponent<TitleController>());
SceneManager.Define("Main", () => new GameObject("Main").AddComponent<MainController>());
SceneManager.LoadScene("System");
ConsoleFrontEnd.Run(Console.In);
