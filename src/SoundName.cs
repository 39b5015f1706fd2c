/// <summary>
/// The clips of the sound bundle, by their asset names.
/// </summary>
public enum SoundName
{
    chidongxi, chuzheng, cirmusic, click, daojishi, fashe, feifacaozuo, goumai, hebing, hebing2,
    jiazai, jiazaijinru, jiazaiwancheng, jiesuan, jumaoclick, lingdang, pengzhuang, shengjile, shengli, shibai,
    shiyong, tanqiubeijing, tanqiubeijing2, tisheng, zhanting, 划过, 咻一声, 逐渐上升1, 逐渐上升2, 铃铃铛铛
}
