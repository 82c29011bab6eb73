/*
 * Panel variant whose CheckAnswer does nothing; instead BombManager calls GetAnswer, which
 * compares the four saved digits with ans one by one.
 */
using System;

[Serializable]
public class BombPanelManager : PanelManager
{
    public BombPanelManager()
    {
    }

    public override void CheckAnswer()
    {
    }

    public virtual bool GetAnswer()
    {
        bool r = Settings.data[nm].num[0] == ans[0] && Settings.data[nm].num[1] == ans[1] && Settings.data[nm].num[2] == ans[2] && Settings.data[nm].num[3] == ans[3];
        return r;
    }
} // class BombPanelManager
