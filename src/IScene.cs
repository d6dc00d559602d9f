/*
 * Scene navigation contract: open a scene by string id, or go back.
 */
using UnityEngine;

interface IScene
{
    void OpenScene(string sceneId);

    void BackScene();
}
