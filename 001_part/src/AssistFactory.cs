using UnityEngine;

/// <summary>
/// 辅助技能工厂类
/// </summary>
public class AssistFactory{
}
