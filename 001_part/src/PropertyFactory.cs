/*
 * Switches on an effect id across six labelled cases numbered 1 to 6; any id outside that range
 * matches no case and returns without effect.
 */
using UnityEngine;

public class PropertyFactory  {
    /// <summary>
    /// 设置3个属性的值
    /// </summary>
    public void SetPropertyValue(int effectId) 
    {
        switch (effectId) {
            case 1: //加速度
                break;
            case 2: //飞机时长
                break;
            case 3: //减速度
                break;
            case 4: //JUMPV2
                break;
            case 5: //DASHER
                break;
            case 6: //GIANTV2
                break;
        }
    }

}
