/*
 * On start, immediately loads the scene named by PlayData.GameSence.
 */
using UnityEngine;

public class LoadingTo : MonoBehaviour
{

    void Start()
    {

        Application.LoadLevel(PlayData.GameSence);

    }

    void Update()
    {

    }
}
