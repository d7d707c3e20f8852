/*
 * Holds the client's view of the game: its own ID, the current state, the users and the current
 * prompt. The packet handlers update it as messages arrive. Entering Prompt resets every user for
 * the new round, and prompts and answers are spoken and shown with the word "blank" filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FunnyBotShared;
using FunnyBotShared.Packages;

namespace FunnyBotClient
{
    class GameManager
    {
        public byte MyID;
        public GameState currentState;

        /// <summary>
        /// Re-queried on every access, so it always follows the latest allUsers.
        /// </summary>
        public User[] NonSpectators => allUsers.Where(u => u.IsSpectator == false).ToArray();

        public TTSLine CurrentPrompt { get; private set; }
        public User MyUser => UserByID(MyID);
        public List<User> allUsers = new List<User>();
        /// <summary>
        /// Returns null when no user has that ID, as MyUser does before the user list arrives.
        /// </summary>
        public User UserByID(byte id) => allUsers.FirstOrDefault(u => u.ID == id);

        public GameManager()
        {
            currentState = GameState.GameOver;
        }

        public void ChangeState(GameState state) {
            currentState = state;
            Form1.i.Winvoke(() => Form1.i.ChangeTab(state));

            if (state == GameState.Prompt)
            {
                foreach (var item in allUsers)
                {
                    item.NewRoundReset();
                }
            }
        }

        public void UpdateUsers(User[] users) {
            allUsers = users.ToList();
        }

        public void ReceivedPrompt(TTSLine prompt) {
            CurrentPrompt = prompt;
            TTSManager.SayLine(prompt);
            Form1.i.Winvoke(() => Form1.PromptText = CurrentPrompt.Replace("blank", "____").Display);
        }

        public void ReadAnswer(FunnyBotShared.Answer answer) {
            if (CurrentPrompt == null)
                return;

            TTSManager.SayLine(CurrentPrompt.Replace("blank", answer.AnswerText));
        }
    }
}
