/*
 * Empty subclass of define that adds no members of its own.
 */
using UnityEngine;

public class collide1 : define
{
}
