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
static int weq(const wc *a, const wc *b) { size_t n = wlen(a); return n == wlen(b) && !memcmp(a, b, n * sizeof(wc)); }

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
/* A copy owned by the change; never NULL, even for 0 bytes. */
static void *copy(sc *s, const void *from, size_t size) { void *d = own(s, malloc(size + 1)); if (size) memcpy(d, from, size); return d; }
static void bytes(sc *s, const uint8_t *data, uint32_t size) { s->size = size; s->data = copy(s, data, size); }

typedef struct batch { struct batch *next; sc *items[]; } batch;
static sc **queue; static uint32_t nqueue;
static batch *batches;
static int inited, plugin;
static uint32_t processors[8];
static void forget_world(void);
static void new_frame(void);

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
  forget_world();
  inited = 0;
}

X void XIM_SetThreadProcessor(int32_t id, uint32_t processor) { if (inited && id >= 0 && id < 8) processors[id] = processor; }
X uint32_t XIM_GetThreadProcessor(int32_t id) { return inited && id >= 0 && id < 8 ? processors[id] : 0; }

/* ---- the state-change frame ---- */
X void XIM_StartProcessingStateChanges(uint32_t *count, sc ***changes) {
  *count = 0; *changes = NULL;
  if (!inited) return;
  new_frame();
  if (!nqueue) return;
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

/* ---- world: users and the current network ---- */
#define ON(v) if (!inited) return v
enum { NotMoving = 2, KickedByPlayer = 3, LeftNetworkExited = 4 };        /* XIMPlayerLeftReason */
enum { CalledLeaveNetwork = 0, ExitKicked = 5, NoLocalUsers = 7, NetworkFull = 8, NetworkNotJoinable = 10 };
enum { PlayersJoining = 0, AuthorityMoving = 1 };

typedef struct { int n; wc **names, **values; } props;
static void props_set(props *p, const wc *name, const wc *value) {
  for (int i = 0; i < p->n; i++) if (weq(p->names[i], name)) { free(p->values[i]); p->values[i] = wdup(value); return; }
  p->names = realloc(p->names, (p->n + 1) * sizeof(wc *)); p->values = realloc(p->values, (p->n + 1) * sizeof(wc *));
  p->names[p->n] = wdup(name); p->values[p->n++] = wdup(value);
}
static wc *props_get(props *p, const wc *name) { for (int i = 0; i < p->n; i++) if (weq(p->names[i], name)) return p->values[i]; return NULL; }
static void props_free(props *p) {
  for (int i = 0; i < p->n; i++) { free(p->names[i]); free(p->values[i]); }
  free(p->names); free(p->values); memset(p, 0, sizeof *p);
}

typedef struct { uint32_t msgs, bytes, latency; } path;
struct player {
  wc *xuid, *tag; int device; /* 0: this device */
  uint8_t team, muted; float volume; props props; path path;
  struct { player *p; } local; /* the local-player handle */
};
static player **users; static int nusers, devices; /* every user met; they live until XIM_Cleanup */
static player **ptable;                            /* the last XIM_GetPlayers table */
static int32_t chat;                               /* XIMChatTargets */
static uint8_t *kept;                              /* this device's reconciliation data */
typedef struct { uint8_t count, min, max; } team;
typedef struct {
  int32_t allowed; uint64_t mode, dlc; uint32_t map; uint8_t roles, require;
  wc *desc, *pass; int ntags; wc **tags; team team;
} cfg;
static struct { int active, cap; player **p; int n; player *host; props props; cfg cfg; } net;
typedef struct { uint32_t mode; uint64_t dlc; uint8_t roles; team team; } mmcfg;
static void judge(int gone);
static void cfg_clear(cfg *c);
static void forget_query(void);
static void forget_network(void) { props_free(&net.props); cfg_clear(&net.cfg); free(net.p); memset(&net, 0, sizeof net); }

static player *user(const wc *xuid, int local) {
  player *p = NULL;
  for (int i = 0; i < nusers && !p; i++) if (weq(users[i]->xuid, xuid)) p = users[i];
  if (!p) {
    static const char pre[] = "Player "; size_t n = wlen(xuid);
    p = calloc(1, sizeof *p); p->xuid = wdup(xuid); p->volume = 1.0f; p->local.p = p;
    p->tag = malloc((7 + n + 1) * sizeof(wc));
    for (int i = 0; i < 7; i++) p->tag[i] = pre[i];
    memcpy(p->tag + 7, xuid, (n + 1) * sizeof(wc));
    p->device = ++devices; p->path.latency = 40;
    users = realloc(users, (nusers + 1) * sizeof *users); users[nusers++] = p;
  }
  if (local) p->device = 0, p->path.latency = 0;
  return p;
}
static int has(player **l, int n, player *p) { for (int i = 0; i < n; i++) if (l[i] == p) return 1; return 0; }
static int locals(void) { int k = 0; for (int i = 0; i < net.n; i++) k += !net.p[i]->device; return k; }

static void forget_world(void) {
  for (int i = 0; i < nusers; i++) { free(users[i]->xuid); free(users[i]->tag); props_free(&users[i]->props); free(users[i]); }
  free(users); users = NULL; nusers = devices = 0;
  free(ptable); ptable = NULL; chat = 0;
  free(kept); kept = NULL;
  forget_network();
  forget_query();
}

X void XIM_SetIntendedLocalXboxUserIds(uint32_t n, const wc **ids) {
  ON();
  for (int i = 0; i < nusers; i++) if (!users[i]->device) users[i]->device = ++devices, users[i]->path.latency = 40;
  for (uint32_t i = 0; i < n; i++) user(ids[i], 1);
}

static void left(player *p, int reason) { push(PlayerLeft, p)->a = reason; }
static void exit_network(int reason) {
  for (int i = 0; i < net.n; i++) left(net.p[i], LeftNetworkExited);
  judge(1);
  push(NetworkExited, NULL)->a = reason;
  forget_network();
}
static void reconciling(int type, int was) {
  sc *s = push(AuthorityReconciling, NULL); s->a = type; s->was = was; s->now = !net.host;
}

/* Moves the local users, the host and (with bring) the current network's remote players to a
   new network of cap players; mm is the matchmaking configuration of a matchmade move. */
static void move(int type, int bring, player *host, const mmcfg *mm, int cap, int joinable) {
  sc *s = push(MoveToNetworkStarting, NULL); s->a = type;
  if (mm) s->mm = copy(s, mm, sizeof *mm);
  player **np = malloc((nusers + 1) * sizeof *np); int k = 0;
  for (int i = 0; i < nusers; i++) if (!users[i]->device) np[k++] = users[i];
  int reason = !k ? NoLocalUsers : !joinable ? NetworkNotJoinable : -1;
  if (reason < 0 && mm) { s = push(MatchmakingProgressUpdated, NULL); s->a = 4 /* Searching */; }
  if (reason < 0 && host) np[k++] = host;
  if (reason < 0 && bring) for (int i = 0; i < net.n; i++) if (net.p[i]->device && !has(np, k, net.p[i])) np[k++] = net.p[i];
  if (reason < 0 && k > cap) reason = NetworkFull;
  if (reason >= 0) { free(np); exit_network(reason); return; }
  for (int i = 0; i < net.n; i++) if (!has(np, k, net.p[i])) left(net.p[i], NotMoving);
  for (int i = 0; i < k; i++) if (!has(net.p, net.n, np[i])) push(PlayerJoined, np[i]);
  int was = net.active && !net.host;
  forget_network();
  net.active = 1; net.cap = cap; net.p = np; net.n = k; net.host = host;
  if (mm) net.cfg.mode = mm->mode, net.cfg.dlc = mm->dlc, net.cfg.roles = mm->roles, net.cfg.team = mm->team;
  s = push(MoveToNetworkSucceeded, NULL); s->a = type;
  if (mm) s->mm = copy(s, mm, sizeof *mm);
  reconciling(PlayersJoining, was);
  judge(0);
}

X void XIM_MoveToNewNetwork(uint8_t maxPlayers, int32_t bring) { ON(); move(0, bring, NULL, NULL, maxPlayers, 1); }
X void XIM_LeaveNetwork(void) { ON(); if (net.active) exit_network(CalledLeaveNetwork); }

X void XIM_KickPlayer(player *p) {
  ON();
  if (!has(net.p, net.n, p)) return;
  int i = 0; while (net.p[i] != p) i++;
  memmove(net.p + i, net.p + i + 1, (--net.n - i) * sizeof *net.p);
  left(p, KickedByPlayer);
  if (!locals()) { exit_network(ExitKicked); return; }
  if (p == net.host) { net.host = NULL; reconciling(AuthorityMoving, 0); }
  judge(0);
}

X void XIM_GetPlayers(uint32_t *count, player ***players) {
  *count = 0; *players = NULL;
  ON();
  free(ptable); ptable = malloc((net.n + 1) * sizeof *ptable); memcpy(ptable, net.p, net.n * sizeof *ptable);
  *count = net.n; *players = ptable;
}

/* ---- players ---- */
X wc *XIMPlayer_Gamertag(player *p) { ON(NULL); return p->tag; }
X wc *XIMPlayer_XboxUserId(player *p) { ON(NULL); return p->xuid; }
X uint8_t XIMPlayer_TeamIndex(player *p) { ON(0); return p->team; }
X wc *XIMPlayer_GetPlayerCustomProperty(player *p, const wc *name) { ON(NULL); return props_get(&p->props, name); }
X uint8_t XIMPlayer_IsOnSameDeviceAsOtherPlayer(player *p, player *o) { ON(0); return p->device == o->device; }
X float XIMPlayer_ChatAudioRenderVolume(player *p) { ON(0); return p->volume; }
X void XIMPlayer_SetChatAudioRenderVolume(player *p, float v) { ON(); p->volume = v; }
X uint8_t XIMPlayer_ChatMuted(player *p) { ON(0); return p->muted; }
X void XIMPlayer_SetChatMuted(player *p, uint8_t m) { ON(); p->muted = m; }
X int32_t XIMPlayer_ChatIndicator(player *p) { ON(0); return p->muted ? 2 /* Muted */ : 0 /* Silent */; }
X void *XIMPlayer_Local(player *p) { ON(NULL); return p->device ? NULL : &p->local; }
X path *XIMPlayer_NetworkPathInformation(player *p) { ON(NULL); return &p->path; }
X uint32_t XIMNetworkPathInformation_SendQueueSizeInMessages(path *p) { return p->msgs; }
X uint32_t XIMNetworkPathInformation_SendQueueSizeInBytes(path *p) { return p->bytes; }
X uint32_t XIMNetworkPathInformation_RoundTripLatencyInMilliseconds(path *p) { return p->latency; }

/* ---- local player (self is the handle from XIMPlayer_Local) ---- */
typedef struct { player *p; } local;
X void XIMLocal_SetTeamIndex(local *l, uint8_t team) { ON(); l->p->team = team; push(PlayerTeamIndexChanged, l->p); }
X void XIMLocal_SetPlayerCustomProperty(local *l, const wc *name, const wc *value) {
  ON();
  props_set(&l->p->props, name, value);
  sc *s = push(PlayerCustomPropertiesChanged, l->p); table(s, 0, 1)[0] = own(s, wdup(name));
}

/* ---- configuration and custom properties ---- */
X uint8_t XIMTeamConfiguration_TeamCount(team *t) { return t->count; }
X void XIMTeamConfiguration_SetTeamCount(team *t, uint8_t v) { t->count = v; }
X uint8_t XIMTeamConfiguration_MinPlayerCountPerTeam(team *t) { return t->min; }
X void XIMTeamConfiguration_SetMinPlayerCountPerTeam(team *t, uint8_t v) { t->min = v; }
X uint8_t XIMTeamConfiguration_MaxPlayerCountPerTeam(team *t) { return t->max; }
X void XIMTeamConfiguration_SetMaxPlayerCountPerTeam(team *t, uint8_t v) { t->max = v; }

static void tags_free(int *n, wc ***tags) { for (int i = 0; i < *n; i++) free((*tags)[i]); free(*tags); *n = 0; *tags = NULL; }
static void tags_set(int *n, wc ***tags, wc *const *from, int count) {
  tags_free(n, tags);
  *tags = malloc((count + 1) * sizeof(wc *));
  for (int i = 0; i < count; i++) (*tags)[i] = wdup(from[i]);
  *n = count;
}
static uint8_t tags_get(int n, wc **tags, wc **out) { if (out) for (int i = 0; i < n; i++) out[i] = wdup(tags[i]); return n; }
static int tags_in(int n, wc **tags, const wc *tag) { for (int i = 0; i < n; i++) if (weq(tags[i], tag)) return 1; return 0; }

static void cfg_clear(cfg *c) { free(c->desc); free(c->pass); tags_free(&c->ntags, &c->tags); memset(c, 0, sizeof *c); }
static void cfg_copy(cfg *d, const cfg *s) {
  cfg_clear(d); *d = *s; d->desc = wdup(s->desc); d->pass = wdup(s->pass);
  d->ntags = 0; d->tags = NULL; tags_set(&d->ntags, &d->tags, s->tags, s->ntags);
}

X cfg *XIMNetworkConfiguration_Create(void) { return calloc(1, sizeof(cfg)); }
X void XIMNetworkConfiguration_Dispose(cfg *c) { cfg_clear(c); free(c); }
X int32_t XIMNetworkConfiguration_AllowedPlayerJoins(cfg *c) { return c->allowed; }
X void XIMNetworkConfiguration_SetAllowedPlayerJoins(cfg *c, int32_t v) { c->allowed = v; }
X uint64_t XIMNetworkConfiguration_CustomGameMode(cfg *c) { return c->mode; }
X void XIMNetworkConfiguration_SetCustomGameMode(cfg *c, uint64_t v) { c->mode = v; }
X wc *XIMNetworkConfiguration_Description(cfg *c) { return wdup(c->desc); }
X void XIMNetworkConfiguration_SetDescription(cfg *c, const wc *v) { free(c->desc); c->desc = wdup(v); }
X uint64_t XIMNetworkConfiguration_DlcModes(cfg *c) { return c->dlc; }
X void XIMNetworkConfiguration_SetDlcModes(cfg *c, uint64_t v) { c->dlc = v; }
X uint32_t XIMNetworkConfiguration_MapIndex(cfg *c) { return c->map; }
X void XIMNetworkConfiguration_SetMapIndex(cfg *c, uint32_t v) { c->map = v; }
X wc *XIMNetworkConfiguration_Passcode(cfg *c) { return wdup(c->pass); }
X void XIMNetworkConfiguration_SetPasscode(cfg *c, const wc *v) { free(c->pass); c->pass = wdup(v); }
X uint8_t XIMNetworkConfiguration_RequiredRoles(cfg *c) { return c->roles; }
X void XIMNetworkConfiguration_SetRequiredRoles(cfg *c, uint8_t v) { c->roles = v; }
X uint8_t XIMNetworkConfiguration_RequirePlayerRolesAndSkillConfiguration(cfg *c) { return c->require; }
X void XIMNetworkConfiguration_SetRequirePlayerRolesAndSkillConfiguration(cfg *c, uint8_t v) { c->require = v; }
X uint8_t XIMNetworkConfiguration_Tags(cfg *c, wc **out) { return tags_get(c->ntags, c->tags, out); }
X void XIMNetworkConfiguration_SetTags(cfg *c, wc *const *tags, int32_t n) { tags_set(&c->ntags, &c->tags, tags, n); }
X team *XIMNetworkConfiguration_TeamConfiguration(cfg *c) { return &c->team; }

X cfg *XIM_NetworkConfiguration(void) {
  ON(NULL);
  if (!net.active) return NULL;
  cfg *c = calloc(1, sizeof *c); cfg_copy(c, &net.cfg); return c;
}

X void XIM_SetNetworkConfiguration(cfg *c) {
  ON();
  if (!net.active) return;
  cfg *o = &net.cfg; int tags = o->ntags != c->ntags;
  for (int i = 0; i < c->ntags && !tags; i++) tags = !weq(o->tags[i], c->tags[i]);
  int32_t f = (o->allowed != c->allowed) | (memcmp(&o->team, &c->team, sizeof(team)) != 0) << 1
    | (o->mode != c->mode) << 2 | (o->dlc != c->dlc) << 3 | (o->roles != c->roles) << 4
    | (o->require != c->require) << 5 | !weq(o->desc, c->desc) << 6 | !weq(o->pass, c->pass) << 7
    | (o->map != c->map) << 8 | tags << 9;
  cfg_copy(o, c);
  if (f) { push(NetworkConfigurationChanged, NULL)->a = f; judge(0); }
}

X void XIM_SetNetworkCustomProperty(const wc *name, const wc *value) {
  ON();
  if (!net.active) return;
  props_set(&net.props, name, value);
  sc *s = push(NetworkCustomPropertiesChanged, NULL); table(s, 0, 1)[0] = own(s, wdup(name));
}
X wc *XIM_GetNetworkCustomProperty(const wc *name) { ON(NULL); return props_get(&net.props, name); }

/* ---- joinable network query ---- */
typedef struct { uint64_t mode; uint32_t map; uint8_t passfree; int ntags; wc **tags; team team; } filters;
X filters *XIMJoinableNetworkQueryFilters_Create(void) { return calloc(1, sizeof(filters)); }
X void XIMJoinableNetworkQueryFilters_Dispose(filters *f) { tags_free(&f->ntags, &f->tags); free(f); }
X uint64_t XIMJoinableNetworkQueryFilters_CustomGameModeFilter(filters *f) { return f->mode; }
X void XIMJoinableNetworkQueryFilters_SetCustomGameModeFilter(filters *f, uint64_t v) { f->mode = v; }
X uint32_t XIMJoinableNetworkQueryFilters_MapIndexFilter(filters *f) { return f->map; }
X void XIMJoinableNetworkQueryFilters_SetMapIndexFilter(filters *f, uint32_t v) { f->map = v; }
X uint8_t XIMJoinableNetworkQueryFilters_PasscodeFreeFilter(filters *f) { return f->passfree; }
X void XIMJoinableNetworkQueryFilters_SetPasscodeFreeFilter(filters *f, uint8_t v) { f->passfree = v; }
X uint8_t XIMJoinableNetworkQueryFilters_TagFilters(filters *f, wc **out) { return tags_get(f->ntags, f->tags, out); }
X void XIMJoinableNetworkQueryFilters_SetTagFilters(filters *f, wc *const *tags, int32_t n) { tags_set(&f->ntags, &f->tags, tags, n); }
X team *XIMJoinableNetworkQueryFilters_TeamConfigurationFilter(filters *f) { return &f->team; }

static struct { int running, listed; filters f; } query;
static void forget_query(void) { tags_free(&query.f.ntags, &query.f.tags); memset(&query, 0, sizeof query); }

static int listed(void) {
  cfg *c = &net.cfg; filters *f = &query.f;
  if (!net.active || !(c->allowed & 0x10 /* Queried */)) return 0;
  if ((f->mode && f->mode != c->mode) || (f->map && f->map != c->map) || (f->passfree && wlen(c->pass))) return 0;
  for (int i = 0; i < f->ntags; i++) if (!tags_in(c->ntags, c->tags, f->tags[i])) return 0;
  return (!f->team.count || f->team.count == c->team.count) && (!f->team.min || f->team.min == c->team.min)
    && (!f->team.max || f->team.max == c->team.max);
}

typedef struct {
  uint32_t index; team team; uint8_t count; uint64_t mode, dlc; uint8_t roles; wc *desc;
  uint8_t pass; uint32_t map; uint8_t ntags; wc **tags; uint32_t rtt;
} info;
static info *snapshot(sc *s) {
  info *i = own(s, calloc(1, sizeof(info))); cfg *c = &net.cfg;
  i->team = c->team; i->count = net.n; i->mode = c->mode; i->dlc = c->dlc; i->roles = c->roles;
  i->desc = own(s, wdup(c->desc)); i->pass = wlen(c->pass) > 0; i->map = c->map; i->rtt = net.host ? 40 : 0;
  i->ntags = c->ntags; i->tags = own(s, calloc(c->ntags + 1, sizeof(wc *)));
  for (int k = 0; k < c->ntags; k++) i->tags[k] = own(s, wdup(c->tags[k]));
  return i;
}

/* A running query judges each change of the network again: New, Modified or Removed. */
static void judge(int gone) {
  int now = !gone && listed();
  if (!query.running || (!now && !query.listed)) return;
  sc *s = push(JoinableNetworkQueryUpdated, NULL);
  table(s, now ? query.listed : 2, 1)[0] = snapshot(s);
  query.listed = now;
}

X void XIM_StartJoinableNetworkQuery(filters *f) {
  ON();
  int any = 0; for (int i = 0; i < nusers; i++) any |= !users[i]->device;
  forget_query();
  tags_set(&query.f.ntags, &query.f.tags, f->tags, f->ntags);
  query.f.mode = f->mode; query.f.map = f->map; query.f.passfree = f->passfree; query.f.team = f->team;
  sc *s = push(StartJoinableNetworkQueryCompleted, NULL);
  if (!any) { s->a = 2 /* NoLocalUsers */; return; }
  query.running = 1; query.listed = listed();
  if (query.listed) table(s, 0, 1)[0] = snapshot(s);
}

X void XIM_StopJoinableNetworkQuery(void) {
  ON();
  if (query.running) push(JoinableNetworkQueryStopped, NULL);
  query.running = 0;
}

X uint32_t XIMJoinableNetworkInformation_LocalIndex(info *i) { return i->index; }
X team *XIMJoinableNetworkInformation_TeamConfiguration(info *i) { return &i->team; }
X uint8_t XIMJoinableNetworkInformation_CurrentPlayerCount(info *i) { return i->count; }
X uint64_t XIMJoinableNetworkInformation_CustomGameMode(info *i) { return i->mode; }
X uint64_t XIMJoinableNetworkInformation_DlcModes(info *i) { return i->dlc; }
X uint8_t XIMJoinableNetworkInformation_RequiredRoles(info *i) { return i->roles; }
X wc *XIMJoinableNetworkInformation_Description(info *i) { return i->desc; }
X uint8_t XIMJoinableNetworkInformation_RequiresPasscode(info *i) { return i->pass; }
X uint32_t XIMJoinableNetworkInformation_MapIndex(info *i) { return i->map; }
X uint8_t XIMJoinableNetworkInformation_Tags(info *i, wc ***tags) { *tags = i->tags; return i->ntags; }
X uint32_t XIMJoinableNetworkInformation_EstimatedRoundTripLatencyInMilliseconds(info *i) { return i->rtt; }

/* ---- other ways into a network ---- */
/* Joins the network hosted by the user xuid: a remote user, never an empty xuid or a local one. */
static void join(int type, const wc *xuid) {
  player *host = wlen(xuid) ? user(xuid, 0) : NULL;
  if (host && !host->device) host = NULL;
  move(type, 0, host, NULL, 32, host != NULL);
}
X void XIM_MoveToNetworkUsingJoinableXboxUserId(const wc *xuid) { ON(); join(2, xuid); }
X void XIM_MoveToNetworkUsingOutOfBandReservation(const wc *reservation) { ON(); move(4, 0, NULL, NULL, 32, wlen(reservation) > 0); }

X mmcfg *XIMMatchmakingConfiguration_Create(void) { return calloc(1, sizeof(mmcfg)); }
X void XIMMatchmakingConfiguration_Dispose(mmcfg *m) { free(m); }
X void XIMMatchmakingConfiguration_SetCustomGameMode(mmcfg *m, uint32_t v) { m->mode = v; }
X uint64_t XIMMatchmakingConfiguration_DlcModes(mmcfg *m) { return m->dlc; }
X void XIMMatchmakingConfiguration_SetDlcModes(mmcfg *m, uint64_t v) { m->dlc = v; }
X uint8_t XIMMatchmakingConfiguration_RequiredRoles(mmcfg *m) { return m->roles; }
X void XIMMatchmakingConfiguration_SetRequiredRoles(mmcfg *m, uint8_t v) { m->roles = v; }
X team *XIMMatchmakingConfiguration_TeamConfiguration(mmcfg *m) { return &m->team; }
X void XIM_MoveToNetworkUsingMatchmaking(mmcfg *m, int32_t bring) {
  ON();
  move(3, bring, NULL, m, m->team.count && m->team.max ? m->team.count * m->team.max : 32, 1);
}

/* Activation args: key=value pairs, &-separated, after a '?'. */
typedef struct { wc *local, *target, *context; } act;
static wc *param(const wc *args, const char *key) {
  const wc *p = args; size_t n = strlen(key);
  while (p && *p && *p != '?') p++;
  while (p && *p) {
    const wc *e = ++p; size_t i = 0;
    while (*e && *e != '&') e++;
    while (i < n && p + i < e && p[i] == (wc)key[i]) i++;
    if (i == n && p + n < e && p[n] == '=') {
      wc *v = calloc(e - p - n, sizeof(wc)); memcpy(v, p + n + 1, (e - p - n - 1) * sizeof(wc)); return v;
    }
    p = e;
  }
  return NULL;
}
X act *XIMProtocolActivationInformation_Create(void) { return calloc(1, sizeof(act)); }
X void XIMProtocolActivationInformation_Dispose(act *a) { free(a->local); free(a->target); free(a->context); free(a); }
X wc *XIMProtocolActivationInformation_LocalXboxUserId(act *a) { return a->local; }
X wc *XIMProtocolActivationInformation_TargetXboxUserId(act *a) { return a->target; }
X wc *XIMProtocolActivationInformation_InviteContext(act *a) { return a->context; }
X uint8_t XIM_ExtractProtocolActivationInformation(const wc *args, act *a) {
  ON(0);
  free(a->local); free(a->target); free(a->context);
  a->local = param(args, "localXboxUserId"); a->target = param(args, "targetXboxUserId"); a->context = param(args, "inviteContext");
  return wlen(a->local) && wlen(a->target);
}
X void XIM_MoveToNetworkUsingProtocolActivatedEventArgs(const wc *args) {
  ON();
  wc *local = param(args, "localXboxUserId"), *target = param(args, "targetXboxUserId");
  join(1, wlen(local) ? target : NULL);
  free(local); free(target);
}

/* ---- invites and joinable users ---- */
X void XIMLocal_ShowInviteUI(local *l, const wc *context) {
  ON();
  push(ShowInviteUiCompleted, l->p)->a = net.active ? 0 /* Succeeded */ : 1 /* FailedNotInNetwork */;
}

X void XIMLocal_InviteUsers(local *l, uint32_t n, const wc **ids, const wc *context) {
  ON();
  if (!net.active) return;
  int joined = 0, was = !net.host;
  for (uint32_t i = 0; i < n; i++) {
    player *p = wlen(ids[i]) ? user(ids[i], 0) : NULL;
    if (!p || has(net.p, net.n, p) || !(net.cfg.allowed & 0x2 /* Invited */) || net.n >= net.cap) continue;
    net.p = realloc(net.p, (net.n + 1) * sizeof *net.p); net.p[net.n++] = p;
    push(PlayerJoined, p); joined = 1;
  }
  if (joined) { reconciling(PlayersJoining, was); judge(0); }
}

X void XIM_RequestJoinableXboxUserIds(int32_t group) {
  ON();
  sc *s = push(RequestJoinableXboxUserIdsCompleted, NULL); s->a = group;
  if (group != 1 /* People */) return;
  int k = 0; for (int i = 0; i < nusers; i++) k += users[i]->device != 0;
  void **ids = table(s, 0, k); k = 0;
  for (int i = 0; i < nusers; i++) if (users[i]->device) ids[k++] = own(s, wdup(users[i]->xuid));
}

/* ---- authority: this device, or the remote host's ---- */
static struct { int unused; } authority;
X void *XIM_Authority(void) { ON(NULL); return net.active ? &authority : NULL; }
X uint8_t XIMAuthority_IsLocal(void *a) { ON(0); return !net.host; }
X path *XIMAuthority_NetworkPathInformation(void *a) { ON(NULL); return net.host ? &net.host->path : NULL; }

/* ---- data and chat ---- */
static void new_frame(void) { for (int i = 0; i < nusers; i++) users[i]->path.msgs = users[i]->path.bytes = 0; }
static void count(player *p, uint32_t size, int32_t queue) {
  p->path.bytes += size;
  if (++p->path.msgs == 16) push(SendQueueAlertTriggered, p)->a = queue;
}
/* Delivers to the local targets as one change, and counts the message on every target's path. */
static void send(int type, int32_t queue, player *sender, uint32_t size, const uint8_t *msg, uint32_t n, player **targets) {
  uint32_t k = 0;
  for (uint32_t i = 0; i < n; i++) k += !targets[i]->device;
  if (k) {
    sc *s = push(type, sender); void **r = table(s, 0, k); k = 0;
    for (uint32_t i = 0; i < n; i++) if (!targets[i]->device) r[k++] = targets[i];
    bytes(s, msg, size);
  }
  for (uint32_t i = 0; i < n; i++) count(targets[i], size, queue);
}
X void XIMLocal_SendDataToOtherPlayers(local *l, uint32_t size, const uint8_t *msg, uint32_t n, player **targets, int32_t sendType) {
  ON();
  if (net.active) send(PlayerToPlayerDataReceived, 0 /* PlayerToPlayer */, l->p, size, msg, n, targets);
}
X void XIMLocal_SendDataToAuthority(local *l, uint32_t size, const uint8_t *msg, int32_t sendType) {
  ON();
  if (!net.active) return;
  if (net.host) count(net.host, size, 2 /* PlayerToAuthority */);
  else bytes(push(PlayerToAuthorityDataReceived, l->p), msg, size);
}
X void XIMAuthority_SendDataToPlayers(void *a, uint32_t size, const uint8_t *msg, uint32_t n, player **targets, int32_t sendType) {
  ON();
  if (net.active && !net.host) send(AuthorityToPlayerDataReceived, 1 /* AuthorityToPlayer */, NULL, size, msg, n, targets);
}

X void XIMLocal_SendChatText(local *l, const wc *text) {
  ON();
  player *p = l->p, **r = malloc((net.n + 1) * sizeof *r); int k = 0;
  for (int i = 0; i < net.n && !p->muted; i++) {
    player *o = net.p[i];
    if (o != p && !o->device && (!chat || o->team == p->team)) r[k++] = o;
  }
  if (k) { sc *s = push(ChatTextReceived, p); memcpy(table(s, 0, k), r, k * sizeof *r); s->text = own(s, wdup(text)); }
  free(r);
}
X void XIM_SetChatTargets(int32_t targets) { ON(); if (targets != chat) { chat = targets; push(ChatTargetsChanged, NULL); } }
X int32_t XIM_ChatTargets(void) { ON(0); return chat; }
/* The stand-in device has no speech services. */
X uint8_t XIMLocal_ChatSpeechToTextConversionPreferenceEnabled(local *l) { return 0; }
X uint8_t XIMLocal_ChatTextToSpeechConversionPreferenceEnabled(local *l) { return 0; }

/* ---- authority reconciliation ---- */
typedef struct { uint32_t n; player **senders; uint8_t was; uint32_t size; uint8_t *data; } recon;
static void reconciled_remote(sc *change, uint32_t size, const uint8_t *data) {
  sc *s = push(AuthorityReconciledRemote, NULL); s->a = change->a; bytes(s, data, size);
}
X void XIMAuthority_SetAuthorityReconciliationData(void *a, sc *change, uint32_t size, const uint8_t *data) {
  ON();
  if (!net.active) return;
  free(kept); kept = memcpy(malloc(size + 1), data, size);
  if (net.host) { reconciled_remote(change, size, data); return; }
  sc *s = push(AuthorityReconciledLocal, NULL); s->a = change->a;
  recon *r = own(s, calloc(1, sizeof *r)); table(s, 0, 1)[0] = r;
  r->senders = own(s, malloc((net.n + 1) * sizeof(player *)));
  for (int i = 0; i < net.n; i++) if (!net.p[i]->device) r->senders[r->n++] = net.p[i];
  r->was = change->was; r->size = size; r->data = copy(s, data, size);
}
X void XIMAuthority_SetAuthorityReconciledData(void *a, sc *change, uint32_t size, const uint8_t *data) {
  ON();
  if (!net.active) return;
  reconciled_remote(change, size, data);
  for (int i = 0; i < net.n; i++) if (net.p[i]->device) count(net.p[i], size, 1 /* AuthorityToPlayer */);
}
X uint32_t XIMReconciliationData_SenderCount(recon *r) { return r->n; }
X uint8_t XIMReconciliationData_WasAuthority(recon *r) { return r->was; }
X uint32_t XIMReconciliationData_DataSize(recon *r) { return r->size; }
X player *XIMReconciliationData_GetSender(recon *r, uint32_t i) { return i < r->n ? r->senders[i] : NULL; }
X uint8_t *XIMReconciliationData_Data(recon *r) { return r->data; }
