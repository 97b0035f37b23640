/*
 * A single parameterless OnClickSelect callback that implementers run when selected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public interface IClickSelect
{
    void OnClickSelect();
}
