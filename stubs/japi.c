/*
 * Stand-in for JAPI.DLL, the native C API of the JMSS job server, and for the server itself.
 * It is not the real library: it runs jobs as local processes and keeps its state in files in
 * one folder ($JMSS_STUB_DIR, else the folder of this library), so that separate processes share
 * it. Built into libJAPI.DLL.so, the name under which .NET finds DllImport("JAPI.DLL").
 * Its rules are those of ../shared/japi-standin.md.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <pwd.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

enum {
	JMSS_PARAM_ERROR = 0x60000000, JMSS_NO_CONNECT = 0x60000002, JMSS_QUEUE_NOTFOUND = 0x60000007,
	JMSS_QUEUE_FULL = 0x60000008, JMSS_QUEUE_CLOSED = 0x60000009, JMSS_NO_JOB = 0x6000000a,
	JMSS_TIMEOUT = 0x6000000c, JMSS_NO_ENOUGH_BUF = 0x6000000d, JMSS_NO_PAUSE = 0x60000014,
	JMSS_NOT_JOBNET = 0x60000016, JMSS_NO_HOLD = 0x60000025, JMSS_NO_RELEASE = 0x60000028,
	JMSS_NO_DELETE = 0x60000029, JMSS_NO_STOP = 0x60000031, JMSS_NO_CONTINUE = 0x60000032,
	JMSS_BADPATH = 0x60000042, JMSS_NO_JOBNO = 0x60100000
};
/* JobStatus.Status */
enum { ST_RUN = 0, ST_FINISH = 1, ST_TERM = 2, ST_ERROR = 3, ST_PAUSE = 5, ST_PENDING = 8 };
/* ControlJob.ControlCode */
enum { CT_TERMINATE = 0, CT_SUSPEND = 1, CT_RESUME = 2, CT_HOLD = 4, CT_RELEASE = 5, CT_DELETE = 6, CT_STOP = 7, CT_CONTINUE = 8 };
/* ThrowJob.Stdout */
enum { OUT_NOWATCH, OUT_SYSTEM_OVERWRITE, OUT_SYSTEM_APPEND, OUT_USER_OVERWRITE, OUT_USER_APPEND };

#pragma pack(push, 4)
typedef struct {
	int dwSize, dwPriority, fWatchStdOut;
	void *hStdin, *hStdout, *hStderr;
	char caQueueName[16], caJobName[33], caJobPath[257], caJobParam[257], caExecDir[257];
	int dwRepeatLastCount, dwMaxElapseTime;
} THROWHEAD;
typedef struct {
	THROWHEAD h;
	int dwMaxWorkingSetSize, dwTermReport;
	char caStdoutFile[257];
} JMSSJOBTHROWINFO;
typedef struct {
	THROWHEAD h;
	unsigned short wExecType, wReserve;
	int dwReserve, dwMaxWorkingSetSize, dwTermReport;
	char caStdoutFile[257];
} JMSSJOBTHROWINFOEX;
typedef struct {
	int dwSize, dwJobType, dwNetId, dwNetRev, dwSecondaryId, lJobNo, lRootJobNo, lParentJobNo,
		dwExitCode, dwJobStatus, dwPriority, dwMinWorkingSet, dwMaxWorkingSet, dwUserCPUTime,
		dwKernelCPUTime, dwTotalCPUTime, dwUserCPUPercent, dwKernelCPUPercent;
	unsigned int tBgn, tEnd;
	int dwRepeatInterval, dwRepeatMaxCount;
	unsigned int tEndTime;
	int dwRepeatCount;
	char caEventID[5], caUserName[41], caWsName[16], caQueueName[16], caCompName[16],
		caJobName[33], caJobPath[257], caJobParam[257], caExecDir[257], caOutFileName[257];
	int dwMaxElapsTime;
} INFOHEAD;
typedef struct {
	INFOHEAD h;
	int dwParentJntNo, dwBranch;
} JMSSJOBINFO;
typedef struct {
	INFOHEAD h;
	unsigned short wExecType, wReserve;
	int dwReserve, dwParentJntNo, dwBranch;
} JMSSJOBINFOEX;
typedef struct {
	int dwSize;
	char caQueueName[16];
	int dwJobQueCondition, dwMaxRunningJob, dwCurRunningJob, dwMaxEntryJob, dwCurrentEntryJob, dwEntryStatus;
} JMSSJOBQINFO;
#pragma pack(pop)

/* The state: one record a job (its number is its place + 1) in "jobs", one an event in "events". */
typedef struct {
	int no, root, parent, type, status, exitcode, priority, watch, maxws, maxelaps, repeat, exectype;
	int held, suppressed, deleted, pgid;
	unsigned int bgn, end;
	char user[41], ws[16], queue[16], name[33], path[257], param[257], dir[257], out[PATH_MAX];
} JOB;
typedef struct {
	char id[5], queue[16], host[16], user[41], msg[129];
} EVENT;
typedef struct {
	char name[16];
	int maxrun, maxentry, closed;
} QUEUE;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static char dir[PATH_MAX];
static int lockfd = -1;
static QUEUE queues[64];
static int nqueues;
static JOB *jobs;
static int njobs;
static EVENT *events;
static int nevents;

static void cp(char *d, size_t n, const char *s)
{
	snprintf(d, n, "%s", s ? s : "");
}

static void host(char *b, size_t n)
{
	char h[256] = "";
	gethostname(h, sizeof h - 1);
	cp(b, n, h);
}

static void user(char *b, size_t n)
{
	struct passwd *p = getpwuid(geteuid());
	cp(b, n, p ? p->pw_name : "");
}

static int server_ok(const char *s)
{
	char h[256] = "", h15[16];
	gethostname(h, sizeof h - 1);
	cp(h15, sizeof h15, h);
	return !s || !*s || !strcmp(s, "localhost") || !strcmp(s, h) || !strcmp(s, h15);
}

/* The job number of the calling process when the stand-in started it, else 0. */
static int own_jobno(void)
{
	const char *e = getenv("JMSS_JOBNO");
	return e ? atoi(e) : 0;
}

static void *load(const char *name, size_t size, int *count)
{
	char p[PATH_MAX + 16];
	struct stat st;
	void *data = NULL;
	FILE *f;
	*count = 0;
	snprintf(p, sizeof p, "%s/%s", dir, name);
	if (!(f = fopen(p, "rbe"))) return NULL;
	if (!fstat(fileno(f), &st) && st.st_size >= (off_t)size && (data = malloc(st.st_size)))
		*count = fread(data, size, st.st_size / size, f);
	fclose(f);
	return data;
}

static void save(const char *name, const void *data, size_t size, int count)
{
	char p[PATH_MAX + 16];
	FILE *f;
	snprintf(p, sizeof p, "%s/%s", dir, name);
	if (!(f = fopen(p, "wbe"))) return;
	fwrite(data, size, count, f);
	fclose(f);
}

static void load_queues(void)
{
	char p[PATH_MAX + 16], line[256], word[16];
	FILE *f;
	nqueues = 0;
	snprintf(p, sizeof p, "%s/queues", dir);
	if (!(f = fopen(p, "re"))) return;
	while (nqueues < 64 && fgets(line, sizeof line, f)) {
		QUEUE *q = &queues[nqueues];
		word[0] = 0;
		if (sscanf(line, "%15s %d %d %15s", q->name, &q->maxrun, &q->maxentry, word) < 3) continue;
		q->closed = !strcmp(word, "closed");
		nqueues++;
	}
	fclose(f);
}

/* A null or empty name is the default queue, the first one. */
static QUEUE *find_queue(const char *name)
{
	int i;
	if (!name || !*name) return nqueues ? &queues[0] : NULL;
	for (i = 0; i < nqueues; i++)
		if (!strcmp(queues[i].name, name)) return &queues[i];
	return NULL;
}

static JOB *find_job(int no)
{
	return no > 0 && no <= njobs && !jobs[no - 1].deleted ? &jobs[no - 1] : NULL;
}

static int running(const JOB *j)
{
	return j->status == ST_RUN || j->status == ST_PAUSE;
}

static int ended(const JOB *j)
{
	return j->status == ST_FINISH || j->status == ST_ERROR || j->status == ST_TERM;
}

/* Counts the jobs of a queue that run (or are suspended), or that wait (or are held). */
static int count(const char *queue, int waiting)
{
	int i, n = 0;
	for (i = 0; i < njobs; i++)
		if (!jobs[i].deleted && !strcmp(jobs[i].queue, queue) && (waiting ? jobs[i].status == ST_PENDING : running(&jobs[i]))) n++;
	return n;
}

/*
 * Starts a job in a session and process group of its own, through a shell that writes the job's
 * exit code to <N>.exit when it ends; the next call that finds that file records the end. The
 * middle process exits at once, so the job is not left to the caller to reap.
 */
static void start(JOB *j)
{
	extern char **environ;
	char cmd[520], exitfile[PATH_MAX + 16], outfile[PATH_MAX * 2], no[32], stubdir[PATH_MAX + 16];
	char *argv[] = { "sh", "-c", "cd \"$3\" && /bin/sh -c \"$1\"; echo $? >\"$2.tmp\" && mv \"$2.tmp\" \"$2\"",
		"sh", cmd, exitfile, j->dir, NULL };
	char **envp;
	int i, n = 0, in, out, flags = O_WRONLY | O_CREAT | O_CLOEXEC;
	pid_t pid;
	sigset_t all;

	snprintf(cmd, sizeof cmd, "%s %s", j->path, j->param);
	snprintf(exitfile, sizeof exitfile, "%s/%d.exit", dir, j->no);
	snprintf(no, sizeof no, "JMSS_JOBNO=%d", j->no);
	snprintf(stubdir, sizeof stubdir, "JMSS_STUB_DIR=%s", dir);
	for (i = 0; environ[i]; i++);
	envp = malloc((i + 3) * sizeof *envp);
	for (i = 0; environ[i]; i++)
		if (strncmp(environ[i], "JMSS_JOBNO=", 11) && strncmp(environ[i], "JMSS_STUB_DIR=", 14)) envp[n++] = environ[i];
	envp[n++] = no;
	envp[n++] = stubdir;
	envp[n] = NULL;
	if (j->out[0] == '/' || !j->out[0]) cp(outfile, sizeof outfile, j->out[0] ? j->out : "/dev/null");
	else snprintf(outfile, sizeof outfile, "%s/%s", j->dir, j->out);
	flags |= j->watch == OUT_SYSTEM_APPEND || j->watch == OUT_USER_APPEND ? O_APPEND : O_TRUNC;
	if ((out = open(outfile, flags, 0666)) < 0) out = open("/dev/null", O_WRONLY | O_CLOEXEC);
	in = open("/dev/null", O_RDONLY | O_CLOEXEC);
	sigemptyset(&all);
	if ((pid = fork()) == 0) {
		setsid();
		if (fork() == 0) {
			signal(SIGPIPE, SIG_DFL);
			sigprocmask(SIG_SETMASK, &all, NULL);
			dup2(in, 0);
			dup2(out, 1);
			dup2(out, 2);
			execve("/bin/sh", argv, envp);
			_exit(127);
		}
		_exit(0);
	}
	if (pid > 0) waitpid(pid, NULL, 0);
	close(in);
	close(out);
	free(envp);
	if (pid < 0) return;
	j->pgid = pid;
	j->status = ST_RUN;
	j->bgn = time(NULL);
}

/* Records the ends of jobs, then starts waiting jobs where their queue has a free run slot. */
static void refresh(void)
{
	char p[PATH_MAX + 16];
	struct stat st;
	FILE *f;
	int i;
	for (i = 0; i < njobs; i++) {
		JOB *j = &jobs[i];
		snprintf(p, sizeof p, "%s/%d.exit", dir, j->no);
		if (j->deleted || !running(j) || !(f = fopen(p, "re"))) continue;
		if (fscanf(f, "%d", &j->exitcode) != 1) j->exitcode = -1;
		j->end = fstat(fileno(f), &st) ? time(NULL) : st.st_mtime;
		j->status = j->exitcode ? ST_ERROR : ST_FINISH;
		fclose(f);
		unlink(p);
	}
	for (i = 0; i < njobs; i++) {
		JOB *j = &jobs[i];
		QUEUE *q = find_queue(j->queue);
		if (!j->deleted && j->status == ST_PENDING && !j->held && q && count(q->name, 0) < q->maxrun) start(j);
	}
}

/* Every call works on the state under one exclusive lock of the folder. */
static void begin(void)
{
	char p[PATH_MAX + 16];
	const char *e = getenv("JMSS_STUB_DIR");
	Dl_info info;
	pthread_mutex_lock(&mu);
	if (e && *e) {
		if (!realpath(e, dir)) cp(dir, sizeof dir, e);
	} else if (dladdr((void *)begin, &info) && realpath(info.dli_fname, dir) && strrchr(dir, '/')) {
		*strrchr(dir, '/') = 0;
	} else {
		cp(dir, sizeof dir, ".");
	}
	snprintf(p, sizeof p, "%s/lock", dir);
	if ((lockfd = open(p, O_RDWR | O_CREAT | O_CLOEXEC, 0666)) >= 0) flock(lockfd, LOCK_EX);
	load_queues();
	jobs = load("jobs", sizeof *jobs, &njobs);
	events = load("events", sizeof *events, &nevents);
	refresh();
}

static int end(int rc)
{
	refresh();
	save("jobs", jobs, sizeof *jobs, njobs);
	save("events", events, sizeof *events, nevents);
	free(jobs);
	free(events);
	if (lockfd >= 0) {
		flock(lockfd, LOCK_UN);
		close(lockfd);
	}
	pthread_mutex_unlock(&mu);
	return rc;
}

static double now(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return t.tv_sec + t.tv_nsec / 1e9;
}

/* Whether a timeout in milliseconds (negative: none) has passed since the start time. */
static int timed_out(double since, int timeout)
{
	if (timeout >= 0 && now() - since >= timeout / 1000.0) return 1;
	usleep(50000);
	return 0;
}

static int throw_job(const char *server, const THROWHEAD *t, int maxws, const char *stdoutfile, int exectype, int *jobno)
{
	QUEUE *q;
	JOB j = { 0 }, *parent;
	int user_file = t->fWatchStdOut == OUT_USER_OVERWRITE || t->fWatchStdOut == OUT_USER_APPEND;
	if (!server_ok(server)) return JMSS_NO_CONNECT;
	begin();
	if (!(q = find_queue(t->caQueueName))) return end(JMSS_QUEUE_NOTFOUND);
	if (q->closed) return end(JMSS_QUEUE_CLOSED);
	if (!t->caJobPath[0]) return end(JMSS_BADPATH);
	if (t->dwPriority < 0 || t->dwPriority > 3 || t->fWatchStdOut < 0 || t->fWatchStdOut > 4 || (user_file && !stdoutfile[0]))
		return end(JMSS_PARAM_ERROR);
	if (count(q->name, 0) >= q->maxrun && count(q->name, 1) >= q->maxentry) return end(JMSS_QUEUE_FULL);
	j.no = njobs + 1;
	parent = find_job(own_jobno());
	j.parent = parent ? parent->no : 0;
	j.root = parent ? parent->root : j.no;
	j.type = 10 | (user_file ? 0x800 : 0) | (t->fWatchStdOut == OUT_SYSTEM_APPEND || t->fWatchStdOut == OUT_USER_APPEND ? 0x400 : 0);
	j.status = ST_PENDING;
	j.priority = t->dwPriority;
	j.watch = t->fWatchStdOut;
	j.maxws = maxws;
	j.maxelaps = t->dwMaxElapseTime;
	j.repeat = t->dwRepeatLastCount;
	j.exectype = exectype;
	user(j.user, sizeof j.user);
	host(j.ws, sizeof j.ws);
	cp(j.queue, sizeof j.queue, q->name);
	cp(j.name, sizeof j.name, t->caJobName);
	cp(j.path, sizeof j.path, t->caJobPath);
	cp(j.param, sizeof j.param, t->caJobParam);
	if (t->caExecDir[0]) cp(j.dir, sizeof j.dir, t->caExecDir);
	else if (!getcwd(j.dir, sizeof j.dir)) cp(j.dir, sizeof j.dir, "/");
	if (user_file) cp(j.out, sizeof j.out, stdoutfile);
	else if (j.watch != OUT_NOWATCH) snprintf(j.out, sizeof j.out, "%s/%d.out", dir, j.no);
	if (count(q->name, 0) < q->maxrun) start(&j);
	jobs = realloc(jobs, (njobs + 1) * sizeof *jobs);
	jobs[njobs++] = j;
	*jobno = j.no;
	return end(0);
}

int JmssThrowJob(const char *server, JMSSJOBTHROWINFO *info, int *jobno)
{
	return throw_job(server, &info->h, info->dwMaxWorkingSetSize, info->caStdoutFile, 0, jobno);
}

int JmssThrowJobEx(const char *server, JMSSJOBTHROWINFOEX *info, int *jobno)
{
	return throw_job(server, &info->h, info->dwMaxWorkingSetSize, info->caStdoutFile, info->wExecType, jobno);
}

static void fill(INFOHEAD *h, const JOB *j)
{
	h->dwJobType = j->type;
	h->lJobNo = j->no;
	h->lRootJobNo = j->root;
	h->lParentJobNo = j->parent;
	h->dwJobStatus = j->status;
	h->dwExitCode = j->exitcode;
	h->dwPriority = j->priority;
	h->dwMaxWorkingSet = j->maxws;
	h->dwMaxElapsTime = j->maxelaps;
	h->dwRepeatMaxCount = j->repeat;
	h->tBgn = j->bgn;
	h->tEnd = j->end;
	cp(h->caUserName, sizeof h->caUserName, j->user);
	cp(h->caWsName, sizeof h->caWsName, j->ws);
	cp(h->caQueueName, sizeof h->caQueueName, j->queue);
	cp(h->caJobName, sizeof h->caJobName, j->name);
	cp(h->caJobPath, sizeof h->caJobPath, j->path);
	cp(h->caJobParam, sizeof h->caJobParam, j->param);
	cp(h->caExecDir, sizeof h->caExecDir, j->dir);
	cp(h->caOutFileName, sizeof h->caOutFileName, j->out);
}

/* Looks up a job for the status calls; on success the lock is held and *j is set. */
static int get_job(const char *server, int jobno, JOB **j)
{
	if (!server_ok(server)) return JMSS_NO_CONNECT;
	if (jobno <= 0) return JMSS_NO_JOBNO;
	begin();
	if (!(*j = find_job(jobno))) return end(JMSS_NO_JOB);
	return 0;
}

int JmssWaitJobExit(const char *server, int jobno, JMSSJOBINFO *info, int timeout)
{
	double since = now();
	JOB *j;
	int rc;
	for (;;) {
		if ((rc = get_job(server, jobno, &j))) return rc;
		fill(&info->h, j);
		if (ended(j)) return end(0);
		end(0);
		if (timed_out(since, timeout)) return JMSS_TIMEOUT;
	}
}

int JmssGetJobStatus(const char *server, int jobno, JMSSJOBINFO *info)
{
	JOB *j;
	int rc = get_job(server, jobno, &j);
	if (rc) return rc;
	fill(&info->h, j);
	return end(0);
}

int JmssGetJobStatusEx(const char *server, int jobno, JMSSJOBINFOEX *info)
{
	JOB *j;
	int rc = get_job(server, jobno, &j);
	if (rc) return rc;
	fill(&info->h, j);
	info->wExecType = j->exectype;
	return end(0);
}

/* Ends a running or suspended job by killing its process group. */
static void terminate(JOB *j)
{
	kill(-j->pgid, SIGKILL);
	j->status = ST_TERM;
	j->end = time(NULL);
	j->suppressed = 1;
}

int JmssControlJob(const char *server, int code, int jobno)
{
	JOB *j;
	int rc = get_job(server, jobno, &j);
	if (rc) return rc;
	switch (code) {
	case CT_TERMINATE:
		if (!running(j)) return end(JMSS_NOT_JOBNET);
		terminate(j);
		break;
	case CT_STOP:
		if (j->status == ST_PAUSE) return end(JMSS_NO_STOP);
		if (j->status != ST_RUN) return end(JMSS_NOT_JOBNET);
		terminate(j);
		break;
	case CT_SUSPEND:
		if (j->status != ST_RUN) return end(JMSS_NOT_JOBNET);
		kill(-j->pgid, SIGSTOP);
		j->status = ST_PAUSE;
		break;
	case CT_RESUME:
		if (j->status != ST_PAUSE) return end(JMSS_NO_PAUSE);
		kill(-j->pgid, SIGCONT);
		j->status = ST_RUN;
		break;
	case CT_HOLD:
		if (j->status != ST_PENDING || j->held) return end(JMSS_NO_HOLD);
		j->held = 1;
		break;
	case CT_RELEASE:
		if (j->status != ST_PENDING || !j->held) return end(JMSS_NO_RELEASE);
		j->held = 0;
		break;
	case CT_DELETE:
		if (j->status != ST_PENDING) return end(JMSS_NO_DELETE);
		j->deleted = 1;
		break;
	case CT_CONTINUE:
		if (!j->suppressed) return end(JMSS_NO_CONTINUE);
		j->suppressed = 0;
		break;
	default:
		return end(JMSS_PARAM_ERROR);
	}
	return end(0);
}

int JmssGetChildJobList(const char *server, int jobno, int query, int *jobcount, int *list)
{
	JOB *j;
	int i, n = 0, rc;
	if (!(query & 0x111)) return JMSS_PARAM_ERROR;
	if ((rc = get_job(server, jobno, &j))) return rc;
	for (i = 0; i < njobs; i++) {
		JOB *c = &jobs[i];
		if (c->deleted || c->parent != jobno) continue;
		if (!((query & 1 && ended(c)) || (query & 0x10 && running(c)) || (query & 0x100 && c->status == ST_PENDING))) continue;
		if (n < *jobcount) list[n++] = c->no;
		else rc = JMSS_NO_ENOUGH_BUF;
	}
	*jobcount = n;
	return end(rc);
}

int JmssCurrentJobNo(char *server, int *jobno)
{
	int no = own_jobno();
	JOB *j;
	if (no <= 0 || get_job(NULL, no, &j)) return JMSS_NO_JOB;
	end(0);
	*jobno = no;
	host(server, 16);
	return 0;
}

int JmssSendEventEx(const char *server, const char *queue, const char *id, const char *msg, const char *param)
{
	QUEUE *q;
	EVENT e = { 0 };
	(void)param;
	if (!server_ok(server)) return JMSS_NO_CONNECT;
	begin();
	if (!(q = find_queue(queue))) return end(JMSS_QUEUE_NOTFOUND);
	if (!id || !*id || strlen(id) > 4 || (msg && strlen(msg) > 128)) return end(JMSS_PARAM_ERROR);
	cp(e.id, sizeof e.id, id);
	cp(e.queue, sizeof e.queue, q->name);
	host(e.host, sizeof e.host);
	user(e.user, sizeof e.user);
	cp(e.msg, sizeof e.msg, msg);
	events = realloc(events, (nevents + 1) * sizeof *events);
	events[nevents++] = e;
	return end(0);
}

int JmssSendEvent(const char *server, const char *queue, const char *id, const char *msg)
{
	return JmssSendEventEx(server, queue, id, msg, NULL);
}

int JmssReceiveEvent(const char *id, char *server, char *machine, char *username, char *msg, char *rid, int timeout)
{
	double since = now();
	int i;
	*server = *machine = *username = *msg = *rid = 0;
	for (;;) {
		begin();
		for (i = 0; i < nevents; i++) {
			EVENT *e = &events[i];
			if (id && *id && strcmp(id, e->id)) continue;
			host(server, 16);
			cp(machine, 16, e->host);
			cp(username, 41, e->user);
			cp(msg, 129, e->msg);
			cp(rid, 5, e->id);
			memmove(e, e + 1, (--nevents - i) * sizeof *e);
			return end(0);
		}
		end(0);
		if (timed_out(since, timeout)) return JMSS_TIMEOUT;
	}
}

int JmssReportEvent(int mode, int type, const char *msg)
{
	static const char *types[] = { "INFORMATION", "WARNING", "ERROR" };
	const char *modes = mode == 0x10000 ? "MANAGER" : mode == 0x20000 ? "PAGER" : mode == 0x30000 ? "MANAGER+PAGER" : NULL;
	char p[PATH_MAX + 16];
	int jobno = own_jobno();
	FILE *f;
	if (!modes || type < 0 || type > 2) return JMSS_PARAM_ERROR;
	begin();
	snprintf(p, sizeof p, "%s/report.log", dir);
	if ((f = fopen(p, "ae"))) {
		fprintf(f, "%s %s", modes, types[type]);
		if (jobno > 0) fprintf(f, " job %d", jobno);
		fprintf(f, ": %s\n", msg ? msg : "");
		fclose(f);
	}
	return end(0);
}

/* A console stand-in for the dialog: lists the queues, then reads a queue's name from stdin. */
int JmssDispQueueDialog(const char *server, void *owner, char *queuename, const char *title)
{
	char line[256];
	size_t n = 0;
	int i;
	(void)owner;
	if (!server_ok(server)) return JMSS_NO_CONNECT;
	begin();
	printf("%s\n", title ? title : "Queue List");
	for (i = 0; i < nqueues; i++)
		printf("  %-15s %-6s running %d waiting %d\n", queues[i].name, queues[i].closed ? "closed" : "open",
			count(queues[i].name, 0), count(queues[i].name, 1));
	fflush(stdout);
	end(0);
	while (n < sizeof line - 1 && read(0, &line[n], 1) == 1 && line[n] != '\n') n++;
	while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r')) n--;
	line[n] = 0;
	if (!n) return 0;
	begin();
	if (!find_queue(line)) return end(JMSS_QUEUE_NOTFOUND);
	cp(queuename, 16, line);
	return end(0);
}

int JmssGetJobQueue(const char *server, const char *queuename, JMSSJOBQINFO *info)
{
	QUEUE *q;
	if (!server_ok(server)) return JMSS_NO_CONNECT;
	begin();
	if (!(q = find_queue(queuename))) return end(JMSS_QUEUE_NOTFOUND);
	cp(info->caQueueName, sizeof info->caQueueName, q->name);
	info->dwJobQueCondition = q->closed;
	info->dwMaxRunningJob = q->maxrun;
	info->dwCurRunningJob = count(q->name, 0);
	info->dwMaxEntryJob = q->maxentry;
	info->dwCurrentEntryJob = count(q->name, 1);
	info->dwEntryStatus = info->dwCurrentEntryJob >= q->maxentry ? 2 : 0;
	return end(0);
}
