/* Stand-in for the native XIM library, its online service and the other consoles of a game,
   none of which can be had here. Built by gcc into libXIM.so beside the tests and the example.
   Written from the wrapper's own declarations and comments (src/), as ../shared/standin-xim.md
   specifies: it does the work on the caller's input and answers nothing canned.
   Strings are UTF-16; bool crosses as one byte, enums as int32_t. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define X __attribute__((visibility("default")))
typedef uint16_t wc;

/* XIMStateChangeType */
enum { PlayerJoined, PlayerLeft, MoveToNetworkStarting, MoveToNetworkSucceeded, NetworkExited,
  PlayerTeamIndexChanged, PlayerRolesAndSkillConfigurationChanged, PlayerCustomPropertiesChanged,
  NetworkCustomPropertiesChanged, RequestJoinableXboxUserIdsCompleted, PlayerToPlayerDataReceived,
  PlayerToAuthorityDataReceived, AuthorityToPlayerDataReceived, AuthorityReconciling,
  AuthorityReconciledLocal, AuthorityReconciledRemote, ChatTextReceived, ChatTargetsChanged,
  ChatTextConversionPreferenceChanged, MatchmakingProgressUpdated, CreateOutOfBandReservationCompleted,
  SendQueueAlertTriggered, ShowInviteUiCompleted, NetworkConfigurationChanged,
  StartJoinableNetworkQueryCompleted, JoinableNetworkQueryUpdated, JoinableNetworkQueryStopped };

static size_t wlen(const wc *s) { size_t n = 0; while (s && s[n]) n++; return n; }
static wc *wdup(const wc *s) {
  if (!s) return NULL;
  size_t n = wlen(s) + 1; wc *d = malloc(n * sizeof(wc)); memcpy(d, s, n * sizeof(wc)); return d;
}

/* ---- state changes ---- */
typedef struct player player;
typedef struct sc {
  int32_t type;
  player *p;                  /* Player, Sender or TargetPlayer */
  int32_t a, b;               /* reason/result/type/status/group/flags, and the error detail */
  uint8_t was, now;           /* WasLocal and IsNowLocal */
  void *mm;                   /* matchmaking configuration copy */
  uint32_t n[3]; void **l[3]; /* tables: receivers, names, ids, network lists, reconciliation data */
  uint32_t size; uint8_t *data; wc *text;
  int nown; void **own;       /* everything the change hands out, freed with its batch */
} sc;

static void *own(sc *s, void *p) {
  s->own = realloc(s->own, (s->nown + 1) * sizeof(void *)); s->own[s->nown++] = p; return p;
}
static void sc_free(sc *s) { for (int i = 0; i < s->nown; i++) free(s->own[i]); free(s->own); free(s); }
static void **table(sc *s, int k, uint32_t n) { s->n[k] = n; return s->l[k] = own(s, calloc(n + 1, sizeof(void *))); }
static uint8_t *bytes(sc *s, const uint8_t *data, uint32_t size) {
  s->size = size; s->data = own(s, malloc(size + 1)); if (size) memcpy(s->data, data, size); return s->data;
}

typedef struct batch { struct batch *next; sc *items[]; } batch;
static sc **queue; static uint32_t nqueue;
static batch *batches;
static int inited, plugin;
static uint32_t processors[8];

static sc *push(int32_t type, player *p) {
  sc *s = calloc(1, sizeof(sc)); s->type = type; s->p = p;
  queue = realloc(queue, (nqueue + 1) * sizeof(sc *)); queue[nqueue++] = s; return s;
}

/* ---- lifecycle ---- */
X int InitializePlugin(uint32_t flags) { (void)flags; plugin = 1; return 0; }
X uint8_t AmFullyInitialized(void) { return plugin; }
X int GetPluginVersion(void) { return 1; }
X int GetPluginFrameworkVersion(void) { return 1; }

X void XIM_Initialize(const wc *scid, uint32_t titleId) {
  (void)scid; (void)titleId;
  if (inited) return;
  for (int i = 0; i < 8; i++) processors[i] = 0xffffffff;
  inited = 1;
}

X void XIM_Cleanup(void) {
  if (!inited) return;
  for (uint32_t i = 0; i < nqueue; i++) sc_free(queue[i]);
  free(queue); queue = NULL; nqueue = 0;
  while (batches) { batch *b = batches; batches = b->next; for (sc **i = b->items; *i; i++) sc_free(*i); free(b); }
  inited = 0;
}

X void XIM_SetThreadProcessor(int32_t id, uint32_t processor) { if (inited && id >= 0 && id < 8) processors[id] = processor; }
X uint32_t XIM_GetThreadProcessor(int32_t id) { return inited && id >= 0 && id < 8 ? processors[id] : 0; }

/* ---- the state-change frame ---- */
X void XIM_StartProcessingStateChanges(uint32_t *count, sc ***changes) {
  *count = 0; *changes = NULL;
  if (!inited || !nqueue) return;
  batch *b = malloc(sizeof(batch) + (nqueue + 1) * sizeof(sc *));
  memcpy(b->items, queue, nqueue * sizeof(sc *)); b->items[nqueue] = NULL;
  b->next = batches; batches = b;
  *count = nqueue; *changes = b->items; nqueue = 0;
}

X void XIM_FinishProcessingStateChanges(sc **changes) {
  for (batch **b = &batches; *b; b = &(*b)->next)
    if ((*b)->items == changes) {
      batch *f = *b; *b = f->next;
      for (sc **i = f->items; *i; i++) sc_free(*i);
      free(f); return;
    }
}

#define GET(name, T, expr) X T name(sc *s) { return (T)(expr); }
GET(XIMStateChange_StateChangeType, int32_t, s->type)
GET(XIMPlayerJoinedStateChange_Player, player *, s->p)
GET(XIMPlayerLeftStateChange_Player, player *, s->p)
GET(XIMPlayerLeftStateChange_Reason, int32_t, s->a)
GET(XIMPlayerLeftStateChange_ErrorDetail, int32_t, s->b)
GET(XIMMoveToNetworkStartingStateChange_MoveToNetworkType, int32_t, s->a)
GET(XIMMoveToNetworkStartingStateChange_MatchmakingConfiguration, void *, s->mm)
GET(XIMMoveToNetworkSucceededStateChange_MoveToNetworkType, int32_t, s->a)
GET(XIMMoveToNetworkSucceededStateChange_MatchmakingConfiguration, void *, s->mm)
GET(XIMNetworkExitedStateChange_Reason, int32_t, s->a)
GET(XIMNetworkExitedStateChange_ErrorDetail, int32_t, s->b)
GET(XIMPlayerTeamIndexChangedStateChange_Player, player *, s->p)
GET(XIMPlayerRolesAndSkillConfigurationChangedStateChange_Player, player *, s->p)
GET(XIMPlayerCustomPropertiesChangedStateChange_Player, player *, s->p)
GET(XIMPlayerCustomPropertiesChangedStateChange_PropertyCount, uint32_t, s->n[0])
GET(XIMPlayerCustomPropertiesChangedStateChange_PropertyNames, void **, s->l[0])
GET(XIMNetworkCustomPropertiesChangedStateChange_PropertyCount, uint32_t, s->n[0])
GET(XIMNetworkCustomPropertiesChangedStateChange_PropertyNames, void **, s->l[0])
GET(XIMRequestJoinableXboxUserIdsCompletedStateChange_SocialGroup, int32_t, s->a)
GET(XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIdCount, uint32_t, s->n[0])
GET(XIMRequestJoinableXboxUserIdsCompletedStateChange_JoinableXboxUserIds, void **, s->l[0])
GET(XIMPlayerToPlayerDataReceivedStateChange_Sender, player *, s->p)
GET(XIMPlayerToPlayerDataReceivedStateChange_ReceiverCount, uint32_t, s->n[0])
GET(XIMPlayerToPlayerDataReceivedStateChange_Receivers, void **, s->l[0])
GET(XIMPlayerToPlayerDataReceivedStateChange_MessageSize, uint32_t, s->size)
GET(XIMPlayerToPlayerDataReceivedStateChange_Message, uint8_t *, s->data)
GET(XIMPlayerToAuthorityDataReceivedStateChange_Sender, player *, s->p)
GET(XIMPlayerToAuthorityDataReceivedStateChange_MessageSize, uint32_t, s->size)
GET(XIMPlayerToAuthorityDataReceivedStateChange_Message, uint8_t *, s->data)
GET(XIMAuthorityToPlayerDataReceivedStateChange_ReceiverCount, uint32_t, s->n[0])
GET(XIMAuthorityToPlayerDataReceivedStateChange_Receivers, void **, s->l[0])
GET(XIMAuthorityToPlayerDataReceivedStateChange_MessageSize, uint32_t, s->size)
GET(XIMAuthorityToPlayerDataReceivedStateChange_Message, uint8_t *, s->data)
GET(XIMAuthorityReconcilingStateChange_AuthorityReconciliationType, int32_t, s->a)
GET(XIMAuthorityReconcilingStateChange_WasLocal, uint8_t, s->was)
GET(XIMAuthorityReconcilingStateChange_IsNowLocal, uint8_t, s->now)
GET(XIMAuthorityReconciledLocalStateChange_AuthorityReconciliationType, int32_t, s->a)
GET(XIMAuthorityReconciledLocalStateChange_ReconciliationDataCount, uint32_t, s->n[0])
GET(XIMAuthorityReconciledLocalStateChange_ReconciliationDataCollection, void **, s->l[0])
GET(XIMAuthorityReconciledRemoteStateChange_AuthorityReconciliationType, int32_t, s->a)
GET(XIMAuthorityReconciledRemoteStateChange_ReconciledDataSize, uint32_t, s->size)
GET(XIMAuthorityReconciledRemoteStateChange_Message, uint8_t *, s->data)
GET(XIMChatTextReceivedStateChange_Sender, player *, s->p)
GET(XIMChatTextReceivedStateChange_ReceiverCount, uint32_t, s->n[0])
GET(XIMChatTextReceivedStateChange_Receivers, void **, s->l[0])
GET(XIMChatTextReceivedStateChange_WasGeneratedBySpeechToText, uint8_t, s->was)
GET(XIMChatTextReceivedStateChange_WasAlsoSynthesizedToSpeech, uint8_t, s->now)
GET(XIMChatTextReceivedStateChange_Message, wc *, s->text)
GET(XIMChatTextConversionPreferenceChangedStateChange_Player, player *, s->p)
GET(XIMMatchmakingProgressUpdatedStateChange_MatchmakingStatus, int32_t, s->a)
GET(XIMMatchmakingProgressUpdatedStateChange_EstimatedMatchWaitTimeInMilliseconds, uint32_t, s->b)
GET(XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIdCount, uint32_t, s->n[0])
GET(XIMCreateOutOfBandReservationCompletedStateChange_XboxUserIds, void **, s->l[0])
GET(XIMCreateOutOfBandReservationCompletedStateChange_OutOfBandReservation, wc *, s->text)
GET(XIMCreateOutOfBandReservationCompletedStateChange_ReservationDurationInMilliseconds, uint32_t, s->size)
GET(XIMCreateOutOfBandReservationCompletedStateChange_Result, int32_t, s->a)
GET(XIMCreateOutOfBandReservationCompletedStateChange_ErrorDetail, int32_t, s->b)
GET(XIMSendQueueAlertTriggeredStateChange_SendQueueType, int32_t, s->a)
GET(XIMSendQueueAlertTriggeredStateChange_TargetPlayer, player *, s->p)
GET(XIMShowInviteUiCompletedStateChange_Reason, int32_t, s->a)
GET(XIMShowInviteUiCompletedStateChange_ErrorDetail, int32_t, s->b)
GET(XIMNetworkConfigurationChangedStateChange_NetworkConfigurationChanged, int32_t, s->a)
GET(XIMStartJoinableNetworkQueryCompletedStateChange_Result, int32_t, s->a)
GET(XIMStartJoinableNetworkQueryCompletedStateChange_ErrorDetail, int32_t, s->b)
GET(XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationCount, uint32_t, s->n[0])
GET(XIMStartJoinableNetworkQueryCompletedStateChange_JoinableNetworkInformationList, void **, s->l[0])
GET(XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationCount, uint32_t, s->n[0])
GET(XIMJoinableNetworkQueryUpdatedStateChange_NewJoinableNetworkInformationList, void **, s->l[0])
GET(XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationCount, uint32_t, s->n[1])
GET(XIMJoinableNetworkQueryUpdatedStateChange_ModifiedJoinableNetworkInformationList, void **, s->l[1])
GET(XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationCount, uint32_t, s->n[2])
GET(XIMJoinableNetworkQueryUpdatedStateChange_RemovedJoinableNetworkInformationList, void **, s->l[2])
