/// <summary>
/// 音效；每个播放 Resources/Sound/&lt;名字&gt;.wav
/// </summary>
public enum AudioType
{
    xs,
}
