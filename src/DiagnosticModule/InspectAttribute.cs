using System;

/// <summary>
/// Marks a class or member for the diagnostics view.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method)]
public class InspectAttribute : Attribute {
}
