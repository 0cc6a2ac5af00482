/*
 * Checks IsSameOrSubclassOf: a Drag counts as a MonoBehaviour but not as a Drag1, and a null
 * component gives false.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

public class ExtensionTests
{
    [Fact]
    public void IsSameOrSubclassOfIsTrueOnlyForAComponentOfThatType()
    {
        Drag drag = new GameObject("Piece").AddComponent<Drag>();

        Assert.True(drag.IsSameOrSubclassOf<MonoBehaviour>());
        Assert.False(drag.IsSameOrSubclassOf<Drag1>());
        Assert.False(((Component)null).IsSameOrSubclassOf<Drag>());
    }
}
