/*
 * Relays server responses from wherever they are produced to any number of listeners, through one
 * static event per response type. A producer calls the matching SendReceiveData_ method with the
 * response object it has already built. That method raises the event, and each subscribed handler
 * receives the same argument synchronously. Because everything is static, listeners attach with +=
 * and detach with -= on the class itself, and no instance of this component is needed. A response
 * sent while no handler is attached is dropped, not queued, so a listener must subscribe before
 * the request whose answer it is waiting for.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, yet every event and sender is static and the Start and Update bodies
/// are empty, so putting it on a GameObject does not change how anything is delivered.
/// </summary>
public class DelegateEvent : MonoBehaviour
{
    /// <summary>
    /// Unlike every other delegate here, this one hands its handlers a plain string instead of a
    /// JsonResponse_ object, so any parsing of that string is left to the subscribers.
    /// </summary>
    public delegate void ReceiveData_905(string jc);
    /// <summary>
    /// As a C# event, it can only be raised from inside this class; other code can only add or
    /// remove handlers. That is why each event has a public static sender further down.
    /// </summary>
    public static event ReceiveData_905 Data_905;

    /// <summary>
    /// Every later pair follows the same pattern: a delegate taking one JsonResponse_ type, and a
    /// static event of that delegate named Data_ plus the same suffix.
    /// </summary>
    public delegate void ReceiveData_CheckUpdate(JsonResponse_CheckUpdate jc);
    public static event ReceiveData_CheckUpdate Data_CheckUpdate;

    public delegate void ReceiveData_FirstLogin(JsonResponse_FirstLogin jc);
    /// <summary>
    /// A handler added by a component stays on the static event after that component is destroyed,
    /// and is still called, unless it is removed with -=. Static fields also survive scene loads.
    /// </summary>
    public static event ReceiveData_FirstLogin Data_FirstLogin;

    public delegate void ReceiveData_Login(JsonResponse_Login jc);
    /// <summary>
    /// Adding the same handler twice makes it run twice per send. Each -= removes one copy, so
    /// subscribing in a method that can run more than once needs a matching removal.
    /// </summary>
    public static event ReceiveData_Login Data_Login;

    public delegate void ReceiveData_getReward(JsonResponse_getReward jc);
    public static event ReceiveData_getReward Data_getReward;

    public delegate void ReceiveData_getCarUserReward(JsonResponse_getCarUserReward jc);
    public static event ReceiveData_getCarUserReward Data_getCarUserReward;

    public delegate void ReceiveData_submitTaskInformationModification(JsonResponse_submitTaskInformationModification jc);
    public static event ReceiveData_submitTaskInformationModification Data_submitTaskInformationModification;

    public delegate void ReceiveData_getStrongholdInformations(JsonResponse_getStrongholdInformations jc);
    public static event ReceiveData_getStrongholdInformations Data_getStrongholdInformations;

    public delegate void ReceiveData_getRewardSubmittedStronghold(JsonResponse_getRewardSubmittedStronghold jc);
    public static event ReceiveData_getRewardSubmittedStronghold Data_getRewardSubmittedStronghold;

    public delegate void ReceiveData_stageInformations(JsonResponse_stageInformations jc);
    public static event ReceiveData_stageInformations Data_stageInformations;

    public delegate void ReceiveData_bugStage(JsonResponse_bugStage jc);
    public static event ReceiveData_bugStage Data_bugStage;

    public delegate void ReceiveData_registerInformation(JsonResponse_registerInformation jc);
    public static event ReceiveData_registerInformation Data_registerInformation;

    public delegate void ReceiveData_logoff(JsonResponse_logoff jc);
    public static event ReceiveData_logoff Data_logoff;

    public delegate void ReceiveData_readyBattle(JsonResponse_readyBattle jc);
    public static event ReceiveData_readyBattle Data_readyBattle;

    public delegate void ReceiveData_releaseReward(JsonResponse_releaseReward jc);
    public static event ReceiveData_releaseReward Data_releaseReward;

    public delegate void ReceiveData_revocateReward(JsonResponse_revocateReward jc);
    public static event ReceiveData_revocateReward Data_revocateReward;

    public delegate void ReceiveData_rewardInformation(JsonResponse_rewardInformation jc);
    public static event ReceiveData_rewardInformation Data_rewardInformation;

    public delegate void ReceiveData_successInformation(JsonResponse_successInformation jc);
    public static event ReceiveData_successInformation Data_successInformation;

    public delegate void ReceiveData_rewardSettlement(JsonResponse_rewardSettlement jc);
    public static event ReceiveData_rewardSettlement Data_rewardSettlement;

    public delegate void ReceiveData_nicheng(JsonResponse_nicheng jc);
    public static event ReceiveData_nicheng Data_nicheng;

    public delegate void ReceiveData_openSkillSlot(JsonResponse_openSkillSlot jc);
    public static event ReceiveData_openSkillSlot Data_openSkillSlot;

    public delegate void ReceiveData_AcceptTask(JsonResponse_AcceptTask jc);
    public static event ReceiveData_AcceptTask Data_AcceptTask;

    /// <summary>
    /// Data_Test1 to Data_Test26 repeat the pattern, each bound to its own JsonResponse_TestN type.
    /// Each is raised by the SendReceiveData_TestN sender with the same number.
    /// </summary>
    public delegate void ReceiveData_Test1(JsonResponse_Test1 jc);
    public static event ReceiveData_Test1 Data_Test1;

    public delegate void ReceiveData_Test2(JsonResponse_Test2 jc);
    public static event ReceiveData_Test2 Data_Test2;

    public delegate void ReceiveData_Test3(JsonResponse_Test3 jc);
    public static event ReceiveData_Test3 Data_Test3;

    public delegate void ReceiveData_Test4(JsonResponse_Test4 jc);
    public static event ReceiveData_Test4 Data_Test4;

    public delegate void ReceiveData_Test5(JsonResponse_Test5 jc);
    public static event ReceiveData_Test5 Data_Test5;

    public delegate void ReceiveData_Test6(JsonResponse_Test6 jc);
    public static event ReceiveData_Test6 Data_Test6;

    public delegate void ReceiveData_Test7(JsonResponse_Test7 jc);
    public static event ReceiveData_Test7 Data_Test7;

    public delegate void ReceiveData_Test8(JsonResponse_Test8 jc);
    public static event ReceiveData_Test8 Data_Test8;

    public delegate void ReceiveData_Test9(JsonResponse_Test9 jc);
    public static event ReceiveData_Test9 Data_Test9;

    public delegate void ReceiveData_Test10(JsonResponse_Test10 jc);
    public static event ReceiveData_Test10 Data_Test10;

    public delegate void ReceiveData_Test11(JsonResponse_Test11 jc);
    public static event ReceiveData_Test11 Data_Test11;

    public delegate void ReceiveData_Test12(JsonResponse_Test12 jc);
    public static event ReceiveData_Test12 Data_Test12;

    public delegate void ReceiveData_Test13(JsonResponse_Test13 jc);
    public static event ReceiveData_Test13 Data_Test13;

    public delegate void ReceiveData_Test14(JsonResponse_Test14 jc);
    public static event ReceiveData_Test14 Data_Test14;

    public delegate void ReceiveData_Test15(JsonResponse_Test15 jc);
    public static event ReceiveData_Test15 Data_Test15;

    public delegate void ReceiveData_Test16(JsonResponse_Test16 jc);
    public static event ReceiveData_Test16 Data_Test16;

    public delegate void ReceiveData_Test17(JsonResponse_Test17 jc);
    public static event ReceiveData_Test17 Data_Test17;

    public delegate void ReceiveData_Test18(JsonResponse_Test18 jc);
    public static event ReceiveData_Test18 Data_Test18;

    public delegate void ReceiveData_Test19(JsonResponse_Test19 jc);
    public static event ReceiveData_Test19 Data_Test19;

    public delegate void ReceiveData_Test20(JsonResponse_Test20 jc);
    public static event ReceiveData_Test20 Data_Test20;

    public delegate void ReceiveData_Test21(JsonResponse_Test21 jc);
    public static event ReceiveData_Test21 Data_Test21;

    public delegate void ReceiveData_Test22(JsonResponse_Test22 jc);
    public static event ReceiveData_Test22 Data_Test22;

    public delegate void ReceiveData_Test23(JsonResponse_Test23 jc);
    public static event ReceiveData_Test23 Data_Test23;

    public delegate void ReceiveData_Test24(JsonResponse_Test24 jc);
    public static event ReceiveData_Test24 Data_Test24;

    public delegate void ReceiveData_Test25(JsonResponse_Test25 jc);
    public static event ReceiveData_Test25 Data_Test25;

    public delegate void ReceiveData_Test26(JsonResponse_Test26 jc);
    public static event ReceiveData_Test26 Data_Test26;

    /// <summary>
    /// The one delegate without a parameter: its handlers learn only that the event was raised, and
    /// get no data with it.
    /// </summary>
    public delegate void ReceiveData_Square();
    /// <summary>
    /// Named sq instead of following the Data_ scheme, and raised only by SendReceiveData_sq.
    /// </summary>
    public static event ReceiveData_Square sq;


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// jc is passed on unchecked, so a null string reaches the handlers as it is.
    /// </summary>
    public static void SendReceiveData_905(string jc)
    {
        // An event with no handlers is null, and invoking it would throw NullReferenceException.
        // With no subscribers the call therefore does nothing, and the string is lost.
        if (Data_905 != null)
        {
            // Handlers run one after another on the calling thread, in the order they were added.
            // If one throws, the handlers after it are skipped and the exception reaches whoever
            // called this sender.
            Data_905.Invoke(jc);
        }
    }
    /// <summary>
    /// The C-numbered senders are matched to events by position in the list above, not by name. C1
    /// raises Data_CheckUpdate, C2 raises Data_FirstLogin, C3 raises Data_Login, and so on.
    /// </summary>
    public static void SendReceiveData_C1(JsonResponse_CheckUpdate jc)
    {
        if (Data_CheckUpdate != null)
        {
            Data_CheckUpdate.Invoke(jc);
        }
    }
    /// <summary>
    /// Same guard and invoke as the sender above; only the event and the argument type differ.
    /// </summary>
    public static void SendReceiveData_C2(JsonResponse_FirstLogin jc)
    {
        if (Data_FirstLogin != null)
        {
            Data_FirstLogin.Invoke(jc);
        }
    }
    /// <summary>
    /// Raises Data_Login, the third event after Data_905, which is why it is C3.
    /// </summary>
    public static void SendReceiveData_C3(JsonResponse_Login jc)
    {
        if (Data_Login != null)
        {
            Data_Login.Invoke(jc);
        }
    }
    public static void SendReceiveData_C4(JsonResponse_getReward jc)
    {
        if (Data_getReward != null)
        {
            Data_getReward.Invoke(jc);
        }
    }
    public static void SendReceiveData_C5(JsonResponse_getCarUserReward jc)
    {
        if (Data_getCarUserReward != null)
        {
            Data_getCarUserReward.Invoke(jc);
        }
    }
    public static void SendReceiveData_C6(JsonResponse_submitTaskInformationModification jc)
    {
        if (Data_submitTaskInformationModification != null)
        {
            Data_submitTaskInformationModification.Invoke(jc);
        }
    }
    public static void SendReceiveData_C7(JsonResponse_getStrongholdInformations jc)
    {
        if (Data_getStrongholdInformations != null)
        {
            Data_getStrongholdInformations.Invoke(jc);
        }
    }
    public static void SendReceiveData_C8(JsonResponse_getRewardSubmittedStronghold jc)
    {
        if (Data_getRewardSubmittedStronghold != null)
        {
            Data_getRewardSubmittedStronghold.Invoke(jc);
        }
    }
    public static void SendReceiveData_C9(JsonResponse_stageInformations jc)
    {
        if (Data_stageInformations != null)
        {
            Data_stageInformations.Invoke(jc);
        }
    }
    public static void SendReceiveData_C10(JsonResponse_bugStage jc)
    {
        if (Data_bugStage != null)
        {
            Data_bugStage.Invoke(jc);
        }
    }
    /// <summary>
    /// C11 raises Data_registerInformation, the eleventh typed event; up to here the C number
    /// equals the position.
    /// </summary>
    public static void SendReceiveData_C11(JsonResponse_registerInformation jc)
    {
        if (Data_registerInformation != null)
        {
            Data_registerInformation.Invoke(jc);
        }
    }
    /// <summary>
    /// C12 raises Data_logoff and is the last sender whose number matches its position.
    /// </summary>
    public static void SendReceiveData_C12(JsonResponse_logoff jc)
    {
        if (Data_logoff != null)
        {
            Data_logoff.Invoke(jc);
        }
    }
    /// <summary>
    /// There is no C13, so from here on each C number is one more than the event's position. For
    /// example, C14 raises Data_readyBattle, the thirteenth typed event.
    /// </summary>
    public static void SendReceiveData_C14(JsonResponse_readyBattle jc)
    {
        if (Data_readyBattle != null)
        {
            Data_readyBattle.Invoke(jc);
        }
    }
    public static void SendReceiveData_C15(JsonResponse_releaseReward jc)
    {
        if (Data_releaseReward != null)
        {
            Data_releaseReward.Invoke(jc);
        }
    }
    public static void SendReceiveData_C16(JsonResponse_revocateReward jc)
    {
        if (Data_revocateReward != null)
        {
            Data_revocateReward.Invoke(jc);
        }
    }
    public static void SendReceiveData_C17(JsonResponse_rewardInformation jc)
    {
        if (Data_rewardInformation != null)
        {
            Data_rewardInformation.Invoke(jc);
        }
    }
    public static void SendReceiveData_C18(JsonResponse_successInformation jc)
    {
        if (Data_successInformation != null)
        {
            Data_successInformation.Invoke(jc);
        }
    }
    /// <summary>
    /// C19 raises Data_rewardSettlement, the eighteenth typed event, following the shifted
    /// numbering.
    /// </summary>
    public static void SendReceiveData_C19(JsonResponse_rewardSettlement jc)
    {
        if (Data_rewardSettlement != null)
        {
            Data_rewardSettlement.Invoke(jc);
        }
    }
    public static void SendReceiveData_C20(JsonResponse_nicheng jc)
    {
        if (Data_nicheng != null)
        {
            Data_nicheng.Invoke(jc);
        }
    }
    public static void SendReceiveData_C21(JsonResponse_openSkillSlot jc)
    {
        if (Data_openSkillSlot != null)
        {
            Data_openSkillSlot.Invoke(jc);
        }
    }
    /// <summary>
    /// The last C sender: C22 raises Data_AcceptTask, the twenty-first typed event. A search for a
    /// C13 method finds nothing in this class.
    /// </summary>
    public static void SendReceiveData_C22(JsonResponse_AcceptTask jc)
    {
        if (Data_AcceptTask != null)
        {
            Data_AcceptTask.Invoke(jc);
        }
    }
    /// <summary>
    /// The Test senders match their events by number without a gap, from Test1 to Test26, each
    /// taking its own JsonResponse_TestN type.
    /// </summary>
    public static void SendReceiveData_Test1(JsonResponse_Test1 jc)
    {
        if (Data_Test1 != null)
        {
            Data_Test1.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test2(JsonResponse_Test2 jc)
    {
        if (Data_Test2 != null)
        {
            Data_Test2.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test3(JsonResponse_Test3 jc)
    {
        if (Data_Test3 != null)
        {
            Data_Test3.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test4(JsonResponse_Test4 jc)
    {
        if (Data_Test4 != null)
        {
            Data_Test4.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test5(JsonResponse_Test5 jc)
    {
        if (Data_Test5 != null)
        {
            Data_Test5.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test6(JsonResponse_Test6 jc)
    {
        if (Data_Test6 != null)
        {
            Data_Test6.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test7(JsonResponse_Test7 jc)
    {
        if (Data_Test7 != null)
        {
            Data_Test7.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test8(JsonResponse_Test8 jc)
    {
        if (Data_Test8 != null)
        {
            Data_Test8.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test9(JsonResponse_Test9 jc)
    {
        if (Data_Test9 != null)
        {
            Data_Test9.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test10(JsonResponse_Test10 jc)
    {
        if (Data_Test10 != null)
        {
            Data_Test10.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test11(JsonResponse_Test11 jc)
    {
        if (Data_Test11 != null)
        {
            Data_Test11.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test12(JsonResponse_Test12 jc)
    {
        if (Data_Test12 != null)
        {
            Data_Test12.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test13(JsonResponse_Test13 jc)
    {
        if (Data_Test13 != null)
        {
            Data_Test13.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test14(JsonResponse_Test14 jc)
    {
        if (Data_Test14 != null)
        {
            Data_Test14.Invoke(jc);
        }
    }
    /// <summary>
    /// Like every sender here, it returns nothing, so the caller cannot tell whether any handler
    /// received the response.
    /// </summary>
    public static void SendReceiveData_Test15(JsonResponse_Test15 jc)
    {
        if (Data_Test15 != null)
        {
            Data_Test15.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test16(JsonResponse_Test16 jc)
    {
        if (Data_Test16 != null)
        {
            Data_Test16.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test17(JsonResponse_Test17 jc)
    {
        if (Data_Test17 != null)
        {
            Data_Test17.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test18(JsonResponse_Test18 jc)
    {
        if (Data_Test18 != null)
        {
            Data_Test18.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test19(JsonResponse_Test19 jc)
    {
        if (Data_Test19 != null)
        {
            Data_Test19.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test20(JsonResponse_Test20 jc)
    {
        if (Data_Test20 != null)
        {
            Data_Test20.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test21(JsonResponse_Test21 jc)
    {
        if (Data_Test21 != null)
        {
            Data_Test21.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test22(JsonResponse_Test22 jc)
    {
        if (Data_Test22 != null)
        {
            Data_Test22.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test23(JsonResponse_Test23 jc)
    {
        if (Data_Test23 != null)
        {
            Data_Test23.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test24(JsonResponse_Test24 jc)
    {
        if (Data_Test24 != null)
        {
            Data_Test24.Invoke(jc);
        }
    }
    public static void SendReceiveData_Test25(JsonResponse_Test25 jc)
    {
        if (Data_Test25 != null)
        {
            Data_Test25.Invoke(jc);
        }
    }
    /// <summary>
    /// The last sender that takes an argument; SendReceiveData_sq below takes none.
    /// </summary>
    public static void SendReceiveData_Test26(JsonResponse_Test26 jc)
    {
        if (Data_Test26 != null)
        {
            Data_Test26.Invoke(jc);
        }
    }
    /// <summary>
    /// Each call runs every handler on sq once, with no argument. The call cannot carry data, so
    /// handlers that need data must read it from somewhere else.
    /// </summary>
    public static void SendReceiveData_sq()
    {
        // Same null guard as the other senders: with no subscribers, nothing happens and nothing
        // is recorded.
        if (sq != null)
        {
            // Handler exceptions are not caught here, so they propagate to the caller of
            // SendReceiveData_sq.
            sq.Invoke();
        }
    }
}
