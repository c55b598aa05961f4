// Stand-in for the game server (part of the stubs/GameServer console program): what the quest,
// sign-in, level reward, gift code, limited chest and mail requests change in the player's state, and the answers that tell
// the client only what changed. No game rules: a reward taken is only marked taken.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using teltaRix;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>
        /// Answers of the request being handled, by response head, sent in place of the state
        /// under that head.
        /// </summary>
        readonly Dictionary<string, JsonNode> m_answers = new Dictionary<string, JsonNode>();

        /// <summary>The C2S_MAIL_INFO request kinds (the client's MailMgr.MailOperate).</summary>
        const int MAIL_SEND = 1, MAIL_READ = 2, MAIL_GET_ATTACH = 3, MAIL_GET_ALL_ATTACH = 4, MAIL_DELETE = 5;
        const int MAIL_TYPE_FRIEND = 2;

        JsonNode TakeAnswer(string head)
        {
            JsonNode answer;
            if (m_answers.Remove(head, out answer))
            {
                return answer;
            }
            return null;
        }

        /// <summary>How long a limited chest is offered once started.</summary>
        const int LIMIT_CHEST_SECONDS = 24 * 3600;
        const int GIFT_CODE_REFUSED = 1;
        /// <summary>
        /// Confirm error of a reward or buy whose count refuses it (an activity below its count, a
        /// chapter's reward taken, an offer with no buys left); the request changes nothing.
        /// </summary>
        const int REFUSED_COUNT = 1;
        int m_refused;

        /// <summary>
        /// A gift code that the server knows and the player has not used: its rewards are the
        /// answer and the code is kept as used; any other code is refused.
        /// </summary>
        int GiftCode(C2S_CdKeyInfo req)
        {
            JsonObject state = Program.Store.Player(m_key);
            JsonNode rewards = req.cdkey == null ? null : Program.Settings.GiftCodes[req.cdkey];
            int error = GIFT_CODE_REFUSED;
            Program.Store.Change(() =>
            {
                JsonArray used = List(state, "usedGiftCodes");
                if (rewards != null && !used.Any(c => (string)c == req.cdkey))
                {
                    used.Add(req.cdkey);
                    m_answers["S2C_CDKEY_REWARD_INFO"] = new JsonObject { ["rewards"] = rewards.DeepClone() };
                    error = 0;
                }
            });
            return error;
        }

        /// <summary>A mail just sent to a player, for that player's session when online.</summary>
        JsonObject m_delivered;
        int m_deliveredTo;

        void RememberQuestMail(string name, object req)
        {
            JsonObject state = Program.Store.Player(m_key);
            m_delivered = null;
            Program.Store.Change(() =>
            {
                switch (name)
                {
                case "C2S_MAIN_QUEST_REWARD":
                    Taken(state, "S2C_MAIN_QUEST_INFO", "mainQuests", "GroupId", ((C2S_MainQuestRewardInfo)req).groupId);
                    break;
                case "C2S_DAILY_QUEST_REWARD":
                    Taken(state, "S2C_DAILY_QUEST_INFO", "dailyQuests", "QuestId", ((C2S_DailyQuestRewardInfo)req).questId);
                    break;
                case "C2S_SIGN":
                    {
                        JsonObject sign = Under(state, "S2C_SIGN_INFO");
                        if (sign["canSign"] != null && (int)sign["canSign"] != 0)
                        {
                            sign["signCount"] = (sign["signCount"] == null ? 0 : (int)sign["signCount"]) + 1;
                            sign["canSign"] = 0;
                        }
                    }
                    break;
                case "C2S_SIGN_ADD":
                    {
                        // A make-up sign signs one more day while make-ups are left.
                        JsonObject sign = Under(state, "S2C_SIGN_INFO");
                        int left = sign["addSignCount"] == null ? 0 : (int)sign["addSignCount"];
                        if (sign["canAddSign"] != null && (int)sign["canAddSign"] != 0 && left > 0)
                        {
                            sign["signCount"] = (sign["signCount"] == null ? 0 : (int)sign["signCount"]) + 1;
                            sign["addSignCount"] = left - 1;
                            sign["canAddSign"] = left > 1 ? 1 : 0;
                        }
                    }
                    break;
                case "C2S_GET_SEVEN_LOGIN_REWARD":
                    {
                        // The seven-day login reward waiting is taken.
                        JsonObject lv = Under(state, "S2C_LV_REWARD_INFO");
                        if (lv["canGetReward"] != null && (int)lv["canGetReward"] > 0)
                        {
                            lv["sevenRewardCount"] = (lv["sevenRewardCount"] == null ? 0 : (int)lv["sevenRewardCount"]) + 1;
                            lv["canGetReward"] = (int)lv["canGetReward"] - 1;
                        }
                    }
                    break;
                case "C2S_MONTH":
                    // The month card's reward of the day is taken.
                    Under(state, "S2C_MONTH_INFO")["canGetMonthReward"] = 0;
                    break;
                case "C2S_LIMIT_CHEST_START":
                    {
                        // The limited chest's time starts when the shop first shows it.
                        JsonObject chest = Under(state, "S2C_LIMIT_CHEST_INFO");
                        if (chest["chestEndTime"] == null || (int)chest["chestEndTime"] == 0)
                        {
                            chest["chestEndTime"] = Now() + LIMIT_CHEST_SECONDS;
                        }
                    }
                    break;
                case "C2S_LV_REWARD":
                    {
                        JsonObject lv = Under(state, "S2C_LV_REWARD_INFO");
                        lv["rewardIndex"] = (lv["rewardIndex"] == null ? 0 : (int)lv["rewardIndex"]) + 1;
                    }
                    break;
                case "C2S_ACTIVITY_REWARD":
                    {
                        // The activity whose gift was taken leaves the player's list; one whose
                        // count (num) is below its maxNum is refused.
                        JsonArray list = List(Under(state, "S2C_ACTIVITY_INFO"), "activityList");
                        JsonNode activity = FindBy(list, "activityId", ((C2S_CommonIdInfo)req).id);
                        if (activity != null && (activity["num"] == null ? 0 : (int)activity["num"]) < (activity["maxNum"] == null ? 0 : (int)activity["maxNum"]))
                        {
                            m_refused = REFUSED_COUNT;
                            break;
                        }
                        for (int i = list.Count - 1; i >= 0; i--)
                        {
                            if ((int)list[i]["activityId"] == ((C2S_CommonIdInfo)req).id)
                            {
                                list.RemoveAt(i);
                            }
                        }
                        // The client drops the claimed row itself; the answer changes no other activity.
                        m_answers["S2C_ACTIVITY_INFO"] = new JsonObject { ["bInit"] = 0, ["activityList"] = new JsonArray() };
                    }
                    break;
                case "C2S_MAIL_INFO":
                    Mail(state, (C2S_MailInfo)req);
                    break;
                }
            });
            if (m_delivered != null)
            {
                Push(OnlineOf(m_deliveredTo), "S2C_MAIL_INFO", new JsonObject { ["mails"] = new JsonArray(m_delivered) }, 0, 0);
            }
        }

        /// <summary>
        /// The quest whose reward was taken leaves the player's list; the answer names it removed.
        /// </summary>
        void Taken(JsonObject state, string head, string listName, string idName, int id)
        {
            JsonArray list = List(Under(state, head), listName);
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i][idName] != null && (int)list[i][idName] == id)
                {
                    list.RemoveAt(i);
                }
            }
            m_answers[head] = new JsonObject { ["bInit"] = 0, ["removeQuestList"] = new JsonArray(id) };
        }

        void Mail(JsonObject state, C2S_MailInfo req)
        {
            JsonArray mails = List(Under(state, "S2C_MAIL_INFO"), "mails");
            JsonArray changed = new JsonArray();
            JsonArray removed = new JsonArray();
            if (req.type == MAIL_SEND)
            {
                // Delivered to the player of that uid, when this server knows one, and to that
                // player's session at once when online.
                JsonObject to = Program.Store.PlayerOfUid(req.uid);
                if (to != null)
                {
                    JsonArray box = List(Under(to, "S2C_MAIL_INFO"), "mails");
                    int index = 0;
                    foreach (JsonNode m in box)
                    {
                        index = Math.Max(index, (int)m["mailIndex"]);
                    }
                    JsonNode from = state["S2C_LOGIN_CHAR_INFO"];
                    JsonObject mail = new JsonObject
                    {
                        ["mailIndex"] = index + 1, ["type"] = MAIL_TYPE_FRIEND, ["fromUid"] = (int)from["uid"],
                        ["fromName"] = (string)from["username"] ?? string.Empty, ["head"] = req.head ?? string.Empty,
                        ["message"] = req.message ?? string.Empty, ["receiveTime"] = Now(), ["read"] = 0, ["hasReward"] = 0,
                    };
                    box.Add(mail);
                    m_delivered = (JsonObject)mail.DeepClone();
                    m_deliveredTo = req.uid;
                }
            }
            for (int i = mails.Count - 1; i >= 0; i--)
            {
                JsonNode mail = mails[i];
                bool all = req.type == MAIL_GET_ALL_ATTACH && mail["hasReward"] != null && (int)mail["hasReward"] != 0;
                if (!all && (int)mail["mailIndex"] != req.mailIndex)
                {
                    continue;
                }
                switch (req.type)
                {
                case MAIL_READ:
                    mail["read"] = 1;
                    break;
                case MAIL_GET_ATTACH:
                case MAIL_GET_ALL_ATTACH:
                    mail["hasReward"] = 0;
                    mail["read"] = 1;
                    break;
                case MAIL_DELETE:
                    mails.RemoveAt(i);
                    removed.Add(req.mailIndex);
                    continue;
                default:
                    continue;
                }
                changed.Add(mail.DeepClone());
            }
            m_answers["S2C_MAIL_INFO"] = new JsonObject { ["bInit"] = 0, ["mails"] = changed, ["removeList"] = removed };
        }

        static JsonArray List(JsonObject o, string name)
        {
            if (o[name] == null)
            {
                o[name] = new JsonArray();
            }
            return o[name].AsArray();
        }
    }
}
