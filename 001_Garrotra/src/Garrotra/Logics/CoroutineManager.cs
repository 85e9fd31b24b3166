/*
 * Empty component that gets a lazily created, persistent shared instance through
 * SingletonMonoBehaviour.
 */
using UnityEngine;

namespace Garrotra.Logics
{
    public class CoroutineManager : SingletonMonoBehaviour<CoroutineManager>
    {

    }
}
