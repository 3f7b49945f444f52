/*
 * Growth mission stages. None is -1, so Lock is 0 and Complete is 3.
 */
using DG.Tweening;
using UDT;
using ClientCommon;
using AssetBundles;
using LitJson;
using MailInvenBox;

namespace Mission
{
    public enum GrowthState
    {
        None = -1,
        Lock,
        Doing,
        Reward,
        Complete,
    }
}
