/*
 * Declares an empty class with no fields or methods, so no code runs here.
 */
using Cysharp.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using JalnoVia.DesignPattern;

public class GameHandlerUDP
{
}
