/* Stand-in for the web page functions that the WebGL build calls through [DllImport("__Internal")]
   (STARTENDING, TimerScript, L20Plane_Controller, QFP_QuestionManager): each prints one line. */
#include <stdio.h>
void StartedGame(void) { printf("page: StartedGame\n"); fflush(stdout); }
void FinishedGame(void) { printf("page: FinishedGame\n"); fflush(stdout); }
void FailedGame(void) { printf("page: FailedGame\n"); fflush(stdout); }
