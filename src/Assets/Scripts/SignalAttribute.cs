/*
 * Marker attribute for methods; it carries no data or behaviour.
 */
using System;

[AttributeUsage(AttributeTargets.Method)]
public class SignalAttribute : Attribute
{
}
